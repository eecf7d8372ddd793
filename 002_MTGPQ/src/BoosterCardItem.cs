/*
 * Shows one booster card entry as either a recap panel or the ordinary fullscreen card. It drives
 * a scale tween from how far its local x position sits from zero.
 */
using MTGPQ.Model;
using UnityEngine;

public class BoosterCardItem : FullscreenCardItem
{
    [SerializeField] private BoosterRecapView _recapView;
    [SerializeField] private GameObject _cardContent;
    [SerializeField] private GameObject _recapContent;
    [SerializeField] private Lorrorio.Tween.TweenGroup _scaleTween;

    public void Assign(BoosterCard boosterCard, bool showMastery, bool showCount)
    {

        // A booster entry with recap data shows only the recap panel. Otherwise the card content
        // is shown and the inherited Assign fills it from the CollectionCard.
        if (boosterCard.RecapData != null)
        {
            _cardContent.SetActive(false);
            _recapContent.SetActive(true);
            _recapView.Setup(boosterCard.RecapData);
        }
        else
        {
            _cardContent.SetActive(true);
            _recapContent.SetActive(false);
            CollectionCard collectionCard = boosterCard.CollectionCard;
            Assign(collectionCard, showMastery, showCount);
        }
    }

    /// <summary>
    /// Last normalized distance passed to the tween. Because it starts at 0, a centered item pushes
    /// nothing on its first Update.
    /// </summary>
    private float _lastDist = 0;
    private void OnEnable()
    {
        // Running Update here applies the current position as soon as the item is enabled, without
        // waiting for the next frame.
        Update();
    }

    private void Update()
    {
        if (_scaleTween == null)
        {
            return;
        }
        
        // Normalized offset, used as the tween time: |x| of 0 gives 0, 200 gives 0.5, and 400 or
        // more clamps to 1.
        float dist = Mathf.Clamp01(Mathf.Abs(transform.localPosition.x / 400f));
        if (!Mathf.Approximately(dist, _lastDist))
        {
            _lastDist = dist;
            _scaleTween.UpdateTime(_lastDist);
        }
    }
}
