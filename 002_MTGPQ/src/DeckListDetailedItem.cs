/*
 * One row of the detailed deck list. It receives a Deck through ShowData and shows that deck's
 * name, card count and planeswalker portrait. Clicking the portrait raises the
 * planeswalker-selected event with the planeswalker kept from the last ShowData.
 */
using MTGPQ;
using MTGPQ.Events;
using MTGPQ.Model;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DeckListDetailedItem : MonoBehaviour, IUISelectionListShowDataCallbackReceiver<Deck>
{
    [SerializeField]
    private DeckBuildingEventDispatcher EventDispatcher;

    [SerializeField]
    private TextMeshProUGUI _deckName;

    [SerializeField]
    private TextMeshProUGUI _ownedCount;

    [SerializeField]
    private RawImage _planeswalkerPortrait;

    private Planeswalker _planeswalker;

    public void ShowData(Deck deck)
    {
        this._planeswalker = deck.GetPlaneswalker();
        ArtManager.RequestRawImageSprite(_planeswalker.Art.ArtId, this._planeswalkerPortrait, ArtManager.GetPlaneswalkerArtPath(_planeswalker.Data.Series, _planeswalker.Art.ArtId));
        this._deckName.text = deck.LocalizedName;
        // For example, a deck holding 12 cards shows "12/" followed by kMaxCardsInDeck.
        this._ownedCount.text = string.Format("{0}/{1}", deck.Cards.Count, Constants.kMaxCardsInDeck);
    }

    public void OnPooled()
    {
        // After pooling, a portrait click made before the next ShowData sends null.
        this._planeswalker = null;
        this._planeswalkerPortrait.texture = null;
    }

    public void OnClickPlaneswalkerPortrait()
    {
        EventDispatcher.OnSelectPlaneswalkerEvent.Invoke(this._planeswalker);
    }

    public void OnClickDeck()
    {
    }
}
