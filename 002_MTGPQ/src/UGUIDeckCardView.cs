/*
 * Shows a deck card that can switch between disabled and enabled states, playing a tween group and
 * toggling drag handling on each switch. Awake caches the drag component, LoadContent rewires the
 * remove event and applies a state change, and Disable and Enable keep the _isDisable flag in
 * step.
 */
using Lorrorio.Tween;
using Lorrorio.UI;
using UnityEngine;

public class UGUIDeckCardView : UGUIBaseDeckCardView
{
    [SerializeField]
    [ShowName]
    private TweenGroup _onDisable;
    [SerializeField]
    [ShowName]
    private TweenGroup _onEnable;

    private bool _isDisable;
    private UIHoldAndDrag _holdAndDrag;

    public void Awake()
    {
        _holdAndDrag = GetComponent<UIHoldAndDrag>();
        _holdAndDrag.CopyDraggedObject = false; // don't make clone when drag
    }

    protected override void LoadContent()
    {
        base.LoadContent();

        // Clearing first stops repeated LoadContent calls from stacking duplicate handlers.
        _cardView.OnRemoveCard.RemoveAllListeners();
        _cardView.OnRemoveCard.AddListener(RemoveCardFromDeck);

        if (CollectionCard != null)
        {
            bool isDisable = false;

            // A switch runs only when the wanted state differs from _isDisable, so tweens don't
            // replay on each reload.
            if (isDisable && !_isDisable)
            {
                Disable();
            }

            if (!isDisable && _isDisable)
            {
                Enable();
            }
        }
    }

    public void RemoveCardFromDeck()
    {
    }

    private void Disable()
    {
        _isDisable = true;

        if (_onDisable != null)
        {
            _onDisable.PlayGroup();
        }

        _holdAndDrag.enabled = false;
    }

    private void Enable()
    {
        _isDisable = false;

        if (_onEnable != null)
        {
            _onEnable.PlayGroup();
        }

        _holdAndDrag.enabled = true;
    }
}
