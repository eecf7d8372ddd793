/*
 * Binds one deck to a pooled selection-list row: ShowData fills the name, a "cards/max" count and
 * an available or unavailable marker from the deck, and the unavailable click raises
 * OnSelectUnavailable with that deck.
 */
using MTGPQ.Model;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class OnSelectUnavailableEvent : UnityEvent<Deck>
{
}

public class DeckQuickSelectionItem : MonoBehaviour, IUISelectionListShowDataCallbackReceiver<Deck>
{
    [SerializeField]
    private TextMeshProUGUI _deckName = default;

    [SerializeField]
    private TextMeshProUGUI _ownedCount = default;

    [SerializeField]
    private GameObject _available = default;

    [SerializeField]
    private GameObject _unavailable = default;

    private Deck _deck;
    public OnSelectUnavailableEvent OnSelectUnavailable = new OnSelectUnavailableEvent();

    public void ShowData(Deck deck)
    {
        // The deck is kept so a later unavailable click can report it. OnPooled resets it to null,
        // so a click after pooling passes null.
        _deck = deck;
        _deckName.text = deck.LocalizedName;
        _ownedCount.text = string.Format("{0}/{1}", _deck.Cards.Count, MTGPQ.Constants.kMaxCardsInDeck);
        // Exactly one of the two markers is active, chosen by IsCompleted.
        _available.SetActive(deck.IsCompleted);
        _unavailable.SetActive(!deck.IsCompleted);
    }

    public void OnPooled()
    {
        _deck = null;
    }

    public void OnSelectUnavailableClick()
    {
        OnSelectUnavailable.Invoke(_deck);
    }
}
