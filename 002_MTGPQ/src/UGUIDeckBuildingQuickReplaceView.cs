/*
 * Runs a two-step upgrade picker. The first Show overload lists upgrade candidates with an Add
 * button. NextScreen clones the selected card's view into _cardContainer. AnimateChosenCard waits
 * for the clone, swaps the buttons and plays the chosen-card tween, then asks DeckManager for
 * replacement candidates and lists them. The second Show overload starts directly at the replace
 * step for a given card. CardChosen and CancelReplace destroy any clone and call the stored
 * callbacks, while PreviousScreen returns to the first step.
 */
using Lorrorio.Localization;
using Lorrorio.Tween;
using Lorrorio.UI;
using MTGPQ.Controller;
using MTGPQ.Model;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class UGUIDeckBuildingQuickReplaceView : MenuViewSecondary
{
    [SerializeField]
    private UGUIDeckBuildingSuggestionListView _upgradeListView = null;
    [SerializeField]
    private UGUIDeckBuildingSuggestionListView _replaceListView = null;
    [SerializeField]
    private UISelectionList _chosenCardList = null;
    [SerializeField]
    private RectTransform _cardContainer = null;

    [SerializeField]
    private TweenGroup _chosenCardTween = null;

    [SerializeField]
    private Text _textCardToAdd = null;

    private List<CollectionCard> _deck;
    private CollectionCard _chosenCollectionCard;
    /// <summary>
    /// Only NextScreen sets this clone. PreviousScreen, CancelReplace and CardChosen destroy its
    /// GameObject.
    /// </summary>
    private UGUIBaseDeckCardView _cloneView;

    /// <summary>
    /// Called with the card picked in the replace list first and the upgrade card second.
    /// </summary>
    private UnityAction<CollectionCard, CollectionCard> Validation;

    private UnityAction Cancel;

    public void Show(List<CollectionCard> deck, List<CollectionCard> upgradeCandidates, UnityAction<CollectionCard, CollectionCard> OnValidate, UnityAction OnCancel)
    {
        base.Show();

        _chosenCardList.Clear();
        _deck = deck;
        _replaceListView.gameObject.SetActive(false);
        _upgradeListView.gameObject.SetActive(true);
        Validation = OnValidate;
        Cancel = OnCancel;

        _upgradeListView.PopulateCardSuggestions(upgradeCandidates, false);
        // Clearing the buttons first keeps them from accumulating when the view is shown again.
        CleanButtons();
        CreateButton(Localization.GetString("General_Add"), NextScreen);
    }

    public void Show(List<CollectionCard> replaceCandidates, CollectionCard upgradeCard, UnityAction<CollectionCard, CollectionCard> OnValidate, UnityAction OnCancel)
    {
        base.Show();

        _chosenCollectionCard = upgradeCard;

        _chosenCardList.gameObject.SetActive(true);

        _textCardToAdd.text = string.Format(Localization.GetString("Planeswalkers_Replacement_Card"), upgradeCard.Data.GetTitleLocalized());

        _chosenCardList.Clear();
        // The chosen card is shown alone in its own list. Its view is refreshed with full-screen
        // display disabled, like the suggestion items.
        var li = _chosenCardList.AddItem(_chosenCollectionCard);
        li.GetComponent<UGUIBaseDeckCardView>().RefreshData();
        li.GetComponent<UGUIBaseDeckCardView>().DisableFullScreen(true);

        _replaceListView.PopulateCardSuggestions(replaceCandidates, true);
        _upgradeListView.gameObject.SetActive(false);
        _replaceListView.gameObject.SetActive(true);
        Validation = OnValidate;
        Cancel = OnCancel;

        CleanButtons();
        CreateButton(Localization.GetString("General_ConfirmButton"), CardChosen);
    }

    public void CancelReplace()
    {
        if (_cloneView != null)
        {
            Destroy(_cloneView.gameObject);
        }

        if (Cancel != null)
        {
            Cancel();
        }
    }

    private void PreviousScreen()
    {
        Destroy(_cloneView.gameObject);
        _replaceListView.gameObject.SetActive(false);
        _upgradeListView.gameObject.SetActive(true);
        CleanButtons();
        CreateButton(Localization.GetString("General_Add"), NextScreen);
    }

    public void NextScreen()
    {
        // This reads the upgrade list's current selection. The cast yields null if the selected
        // data is not a CollectionCard.
        _chosenCollectionCard = _upgradeListView.GetSelectionList().GetSelectedData() as CollectionCard;
        var selectedItem = _upgradeListView.GetSelectionList().GetSelectedItem();
        var baseView = selectedItem.GetComponent<UGUIBaseDeckCardView>();
        _cloneView = baseView.CloneView();
        var cloneView = _cloneView.transform as RectTransform;
        cloneView.SetParent(_cardContainer);
        // With both anchors at the centre, a zero anchored position centres the clone in the
        // container. It keeps the source item's size at unit scale.
        cloneView.anchorMin = new Vector2(0.5f, 0.5f);
        cloneView.anchorMax = new Vector2(0.5f, 0.5f);
        cloneView.anchoredPosition3D = Vector3.zero;
        cloneView.sizeDelta = new Vector2((baseView.transform as RectTransform).sizeDelta.x, (baseView.transform as RectTransform).sizeDelta.y);
        cloneView.localScale = Vector3.one;
        // Rewinds the chosen-card tween to time 0 so it plays from the start for this clone.
        _chosenCardTween.UpdateTime(0);

        StartCoroutine(AnimateChosenCard());
    }

    private IEnumerator AnimateChosenCard()
    {
        // Waits each frame while the clone reports GetHidden before changing screens.
        while (_cloneView.GetHidden)
        {
            yield return null;
        }

        _upgradeListView.gameObject.SetActive(false);
        CleanButtons();
        CreateButton(Localization.GetString("General_CancelButton"), true, PreviousScreen);
        CreateButton(Localization.GetString("General_ConfirmButton"), CardChosen);

        yield return StartCoroutine(_chosenCardTween.PlayAndWait());

        // The replacement candidates come from the stored _deck and the scene's current
        // planeswalker.
        var deckController = FindObjectOfType<PlaneswalkerDeckController>();
        var replaceCandidates = DeckManager.Instance.GetReplacementCandidates(_chosenCollectionCard, _deck, deckController.CurrentPlaneswalker);
        _replaceListView.gameObject.SetActive(true);
        _replaceListView.PopulateCardSuggestions(replaceCandidates, true);
    }

    public void CardChosen()
    {
        if (_cloneView != null)
        {
            Destroy(_cloneView.gameObject);
        }

        if (Validation != null)
        {
            // Passes the replace list's selection, which is null when the cast fails, together
            // with the chosen upgrade card.
            Validation(_replaceListView.GetSelectionList().GetSelectedData() as CollectionCard, _chosenCollectionCard);
        }
    }
}
