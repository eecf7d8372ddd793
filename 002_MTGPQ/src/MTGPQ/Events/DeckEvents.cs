/*
 * Lists deck screen events, from cancel and purchase through reload and back.
 */
namespace MTGPQ.Events
{
  public enum DeckEvents
  {
    CancelDeck,
    PurchasePlaneswalker,
    HealPlaneswalker,
    DeckInvalid,
    Reload,
    BackFromDeck,
    CloseFavoriteDecks,
  }
}
