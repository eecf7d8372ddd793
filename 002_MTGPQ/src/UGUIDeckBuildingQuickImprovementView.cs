/*
 * Offers one-for-one deck upgrades. Show keeps only the candidates rarer than the deck's least
 * rare card. It then pairs a candidate with a random deck card that shares a type and has a lower
 * rarity. Next, called from a button or a leftward swipe, moves on to the next pairing with out
 * and in tweens. Add swaps the pair in the caller's deck list and reports the swap through the
 * validate callback. Close, Next and the post-Add step depend on the menu tutorial being
 * completed. _buttonSafety lets the edit and vault buttons act once per Show.
 */
using Lorrorio.Core.Extensions;
using Lorrorio.Localization;
using Lorrorio.Tween;
using Lorrorio.UI;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Events;
using MTGPQ.Model;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class UGUIDeckBuildingQuickImprovementView : DragReceiver
{
    [SerializeField]
    private UGUIBaseDeckCardView _cardToReplacePivot = null;
    [SerializeField]
    private UGUIBaseDeckCardView _cardToAddPivot = null;

    [SerializeField]
    [ShowName]
    private TweenGroup _tweenIn = null;
    [SerializeField]
    [ShowName]
    private TweenGroup _tweenOut = null;

    [SerializeField]
    private GameObject _cardBasePrefab = null;
    [SerializeField]
    private GameObject _suggestionRoot = null;
    [SerializeField]
    private GameObject _noSuggestionRoot = null;

    [SerializeField]
    private Text _textCardToAdd = null;

    [SerializeField]
    private MainMenuEventDispatcher _mainMenuDispatcher = null;


    private UnityAction _cancelAction;
    private UnityAction _cancelAndEdit;
    private UnityAction<CollectionCard, CollectionCard> _validateAction;
    /// <summary>
    /// CreateNextProposition increments this index before reading it. After Show sets it to 0, the
    /// first pairing uses index 1 when there are two or more candidates. With exactly one
    /// candidate, 1 &gt;= 1 wraps the index back to 0.
    /// </summary>
    private int _propositionIndex;
    /// <summary>
    /// These hold the caller's own list objects. The filtering and Add change them in place, so the
    /// caller sees the removals and the swap.
    /// </summary>
    private List<CollectionCard> _proposition;
    private List<CollectionCard> _deck;

    private CollectionCard _cardToAdd;
    private CollectionCard _cardToReplace;

    /// <summary>
    /// True while DoNext runs. OnDrag ignores swipes during that time so one gesture cannot start
    /// overlapping page changes.
    /// </summary>
    private bool _changingPage;
    /// <summary>
    /// Only Show clears this flag. After an edit or vault press, both buttons stay inert until the
    /// view is shown again.
    /// </summary>
    private bool _buttonSafety;

    public void Show(List<CollectionCard> deck, List<CollectionCard> proposition, UnityAction<CollectionCard, CollectionCard> OnValidate, UnityAction OnCancel, UnityAction OnCancelAndEdit)
    {
        gameObject.SetActive(true);
        _buttonSafety = false;
        _cancelAction = OnCancel;
        _validateAction = OnValidate;

        _cancelAndEdit = OnCancelAndEdit;

        _deck = deck;

        _proposition = FilterPropositionList(deck, proposition);
        _propositionIndex = 0;

        // Only one candidate is tried here. If that candidate has no replaceable deck card, the
        // no-suggestion panel shows even when other candidates might pair.
        if (CreateNextProposition())
        {
            _textCardToAdd.text = string.Format(Localization.GetString("Planeswalkers_Replacement_Card"), _cardToAdd.Data.GetTitleLocalized());
            _suggestionRoot.SetActive(true);
            _noSuggestionRoot.SetActive(false);
        }
        else
        {
            _suggestionRoot.SetActive(false);
            _noSuggestionRoot.SetActive(true);
        }
    }

    private List<CollectionCard> FilterPropositionList(List<CollectionCard> deck, List<CollectionCard> proposition)
    {
        // The search starts at Masterpiece and drops to the lowest rarity found in the deck. An
        // empty deck leaves it at Masterpiece, so every candidate at or below Masterpiece is
        // dropped.
        Rarity lowestDeckRarity = Rarity.Masterpiece;

        foreach (CollectionCard card in deck)
        {
            if (card.Data.Rarity < lowestDeckRarity)
            {
                lowestDeckRarity = card.Data.Rarity;
            }
        }

        for (int c = 0; c < proposition.Count; c++)
        {
            var card = proposition[c];
            if (card.Data.Rarity <= lowestDeckRarity)
            {
                // Decrementing c makes the element that shifted into slot c get checked next.
                // Equal rarity is also removed, so only candidates strictly rarer than the deck's
                // lowest card remain.
                proposition.RemoveAt(c--);
            }
        }

        return proposition;
    }

    private CollectionCard GetCardToReplace(CollectionCard cardToAdd)
    {
        var cardToAddData = cardToAdd.Data;

        // Working on a copy leaves _deck's order untouched while the search order is randomized.
        var shuffledDeck = new List<CollectionCard>(_deck);
        shuffledDeck.Shuffle();

        foreach (var collectionCard in shuffledDeck)
        {
            var data = collectionCard.Data;
            // A deck card qualifies when it shares at least one type with the candidate and its
            // rarity is strictly lower. The first qualifying card in shuffled order wins, and null
            // means none qualified.
            if (data.Types.Any(cd => cardToAddData.Types.Contains(cd))
                && data.Rarity < cardToAddData.Rarity)
            {
                return collectionCard;
            }
        }

        return null;
    }

    private bool CreateNextProposition()
    {
        if (_proposition.Count == 0)
        {
            return false;
        }

        _propositionIndex++;

        // We roll back to the beginning of the list if we reached the end
        if (_propositionIndex >= _proposition.Count)
        {
            _propositionIndex = 0;
        }

        _cardToAdd = _proposition[_propositionIndex];
        _cardToReplace = GetCardToReplace(_cardToAdd);

        // On this early return, _cardToAdd already holds the new candidate, but the two pivots
        // still display the previous pair.
        if (_cardToReplace == null)
        {
            return false; // there is no valid card to replace
        }

        // The pivot views draw whatever is in UISelectionListItem.data, so the data must be
        // assigned before RefreshData.
        UISelectionListItem li = _cardToAddPivot.gameObject.GetComponent<UISelectionListItem>();
        li.data = _cardToAdd;
        _cardToAddPivot.RefreshData();
        _cardToAddPivot.DisableFullScreen(true);

        li = _cardToReplacePivot.gameObject.GetComponent<UISelectionListItem>();
        li.data = _cardToReplace;
        _cardToReplacePivot.RefreshData();
        _cardToReplacePivot.DisableFullScreen(true);

        return true;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Close()
    {
        // Before the menu tutorial is completed, Close does nothing: the view stays open and the
        // cancel callback is not called.
        if (ApplicationContextProxy.UserProfile.Tutorials.CompletedMenuTutorialFTUE)
        {
            Hide();

            if (_cancelAction != null)
            {
                _cancelAction();
            }
        }
    }

    public void Next()
    {
        if (ApplicationContextProxy.UserProfile.Tutorials.CompletedMenuTutorialFTUE == false)
        {
            return;
        }

        StartCoroutine(DoNext());
    }

    public IEnumerator DoNext()
    {
        _changingPage = true;
        if (CreateNextProposition())
        {
            // Tween parameter slots 0 and 1 are pointed at the two pivots before each play. The
            // pivots already show the new pair when the out tween starts, because
            // CreateNextProposition refreshed them.
            _tweenOut.tweenParameter[0].target = _cardToReplacePivot.transform;
            _tweenOut.tweenParameter[1].target = _cardToAddPivot.transform;
            yield return StartCoroutine(_tweenOut.PlayAndWait());
            _textCardToAdd.text = string.Format(Localization.GetString("Planeswalkers_Replacement_Card"), _cardToAdd.Data.GetTitleLocalized());
            _suggestionRoot.SetActive(true);
            _noSuggestionRoot.SetActive(false);
            _tweenIn.tweenParameter[0].target = _cardToReplacePivot.transform;
            _tweenIn.tweenParameter[1].target = _cardToAddPivot.transform;
            yield return StartCoroutine(_tweenIn.PlayAndWait());
        }
        else
        {
            // No tween plays on this path, so _changingPage drops back to false immediately. The
            // active no-suggestion panel then blocks further swipes.
            _suggestionRoot.SetActive(false);
            _noSuggestionRoot.SetActive(true);
        }

        _changingPage = false;
    }

    public void Add()
    {
        // Removing the candidate keeps it from being offered again. The callback receives the
        // removed deck card first and the added card second.
        _proposition.Remove(_cardToAdd);
        _deck.Add(_cardToAdd);
        _deck.Remove(_cardToReplace);

        if (_validateAction != null)
        {
            _validateAction(_cardToReplace, _cardToAdd);
        }

        // Once the tutorial is completed, the view moves on to another pairing. Before that, it
        // simply hides.
        if (ApplicationContextProxy.UserProfile.Tutorials.CompletedMenuTutorialFTUE)
        {
            Next();
        }
        else
        {
            Hide();
        }
    }

    public void OnEditClick()
    {
        // Hides the view and hands over to the edit callback once per Show.
        if (!_buttonSafety)
        {
            _buttonSafety = true;
            Hide();
            _cancelAndEdit();
        }
    }

    public void OnClickVault()
    {
        if (_buttonSafety)
        {
            return;
        }

        _buttonSafety = true;
        // Sends the UpgradeVault event to the main-menu dispatcher once per Show.
        _mainMenuDispatcher.TriggerEvent("UpgradeVault");
    }

    public override void OnBeginDrag(object eventDataObject)
    {
    }

    public override void OnDrag(object eventDataObject)
    {
        if (_changingPage || _noSuggestionRoot.activeSelf)
        {
            return;
        }

        var di = eventDataObject as UnityEngine.EventSystems.PointerEventData;

        // The offset is measured from the press position in screen pixels, not per frame. Once a
        // leftward drag passes 40 pixels, each later drag event calls Next again as soon as
        // _changingPage clears. Rightward drags never advance.
        var x = di.position.x - di.pressPosition.x;

        if (Mathf.Abs(x) > 40f)
        {
            if (Mathf.Sign(x) < 0)
            {
                Next();
            }
        }
    }

    public override void OnEndDrag(object eventDataObject)
    {
    }
}
