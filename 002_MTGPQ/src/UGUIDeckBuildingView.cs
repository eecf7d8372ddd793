/*
 * Drives the deck-building menu's enabled and disabled look with two tween groups. Disable and
 * Enable flip _isDisabled, play the matching tween only when the state changes, wait while it
 * plays, then run an optional callback. ShowEdit and ShowSave chain these with button cleanup. Tab
 * hide and tab change requests are forwarded through the event dispatcher.
 */
using Lorrorio.Tween;
using MTGPQ.Effects;
using MTGPQ.Events;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UGUIDeckBuildingView : MenuViewSecondary
{
    public DeckBuildingEventDispatcher EventDispatcher;

    [SerializeField]
    [ShowName]
    private TweenGroup _onDisable = null;
    [SerializeField]
    [ShowName]
    private TweenGroup _onEnable = null;

    private bool _isShown = false;
    private bool _isDisabled = false;
    private bool _tabsHidden = false;
    /// <summary>
    /// Blocks repeated OnEditDeck and OnQuickEditDeck presses until ShowEdit or ShowSave clears it.
    /// </summary>
    private bool _isButtonClicked = false;
    public bool IsShown { get { return _isShown; } }
    public bool IsDisabled { get { return _isDisabled; } }
    public bool IsButtonClicked { get { return _isButtonClicked; } set { _isButtonClicked = value; } }

    public void ShowEdit(bool disable)
    {
        IsButtonClicked = false;
        if (disable)
        {
            // With disable set, the disable tween plays first. ContinueShowEdit then runs Enable,
            // so the view plays out and back in.
            StartCoroutine(Disable(ContinueShowEdit));
        }
        else
        {
            Show();
            ContinueShowEdit();
        }
    }

    private void ContinueShowEdit()
    {
        CleanButtons();

        StartCoroutine(Enable(null));
    }

    public bool TabsHidden()
    {
        return _tabsHidden;
    }

    public void HideEdit()
    {
        EffectController.ShowEffectHelpPopup(false, null, null); // hide contextual effect helper
        StartCoroutine(Disable(null));
    }

    public void OnTabChanged()
    {
        EventDispatcher.OnRefreshTabEvent.Invoke();
    }

    public void HideTabs(bool hide)
    {
        EventDispatcher.OnHideTabsEvent.Invoke(hide);
        // Records the last request so TabsHidden can report it.
        _tabsHidden = hide;
    }

    public void ShowSave()
    {
        IsButtonClicked = false;
        Show();
        StartCoroutine(Disable(ContinueShowSave));
    }

    public void ContinueShowSave()
    {
        CleanButtons();
    }

    public void OnEditDeck()
    {
        if (!IsButtonClicked)
        {
            IsButtonClicked = true;
            EffectController.ShowEffectHelpPopup(false, null, null); // hide contextual effect helper
        }
    }

    public void OnQuickEditDeck()
    {
        if (!IsButtonClicked)
        {
            IsButtonClicked = true;
            EffectController.ShowEffectHelpPopup(false, null, null); // hide contextual effect helper
        }
    }

    private IEnumerator Enable(UnityAction callback)
    {
        if (_isDisabled)
        {
            if (_onEnable != null)
            {
                _onEnable.PlayGroup();
            }

            _isDisabled = false;
        }

        // The wait runs even when no state change happened. A tween still playing from an earlier
        // call therefore delays the callback.
        while (_onEnable.IsPlaying)
        {
            yield return null;
        }

        if (callback != null)
        {
            callback();
        }
    }

    public IEnumerator Disable(UnityAction callback)
    {
        // Repeated Disable calls do not replay the tween. They only wait for it and then run the
        // callback.
        if (!_isDisabled)
        {
            _isDisabled = true;

            if (_onDisable != null)
            {
                _onDisable.PlayGroup();
            }
        }

        while (_onDisable.IsPlaying)
        {
            yield return null;
        }

        if (callback != null)
        {
            callback();
        }
    }

    // Whether the deck's edit button takes a press (the button is the prefab's: a plain view keeps the state)
    public bool EditButtonInteractable { get; private set; }

    /// <summary>
    /// Only records the flag.
    /// </summary>
    public void SetEditButtonInteratable(bool interactable)
    {
        EditButtonInteractable = interactable;
    }
}
