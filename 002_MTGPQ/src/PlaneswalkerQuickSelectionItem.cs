/*
 * Shows a planeswalker in a pooled quick-selection row as a portrait and a current/max health
 * text, and recomputes the health every physics step so regeneration shows up live.
 */
using MTGPQ;
using MTGPQ.Model;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PlaneswalkerQuickSelectionItem : MonoBehaviour, IUISelectionListShowDataCallbackReceiver<Planeswalker>
{
    [SerializeField]
    private RawImage _portrait = default;

    [SerializeField]
    private TextMeshProUGUI _health = default;

    private Planeswalker _planeswalker;

    public void ShowData(Planeswalker planeswalker)
    {
        _planeswalker = planeswalker;
        ArtManager.RequestRawImageSprite(planeswalker.Art.ArtId, _portrait, ArtManager.GetPlaneswalkerArtPath(planeswalker.Data.Series, planeswalker.Art.ArtId));
        Refresh();
    }

    public void OnPooled()
    {
        _planeswalker = null;
        // Clearing the texture keeps a reused row from showing the previous portrait while new art
        // loads.
        _portrait.texture = null;
    }

    void FixedUpdate()
    {
        Refresh();
    }
    
    private void Refresh()
    {
        // Regeneration is recalculated before the predicted value is read. Below maximum the
        // number is wrapped in TextMeshPro color tags, so 30 of 40 renders as a red "30" followed
        // by "/40".
        _planeswalker.CalculateHpRegenerated();
        int hp = _planeswalker.PredictedCurrentHp;
        int maxHp = _planeswalker.MaxHp;
        _health.text = string.Format("{0}/{1}", hp < maxHp ? "<color=red>"+hp+"</color>" : hp.ToString(), maxHp);
    }
}
