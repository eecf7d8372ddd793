/*
 * Lists pre-fight events, from Close at zero to DeckMissingCards at four.
 */
namespace MTGPQ.Events
{
  public enum PreFightEvents
  {
    Close,
    Validate,
    OverwriteDeck,
    PlaneswalkerLocked,
    DeckMissingCards,
  }
}
