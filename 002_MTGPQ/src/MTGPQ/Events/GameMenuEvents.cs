/*
 * Lists game menu events, counting from StoryMode at zero to EventEndedPopup at ten.
 */
namespace MTGPQ.Events
{
  public enum GameMenuEvents
  {
    StoryMode,
    Restart,
    Next,
    UpgradeVault,
    ActivityLog,
    RegeneratePlaneswalker,
    OutOfCurrency,
    HardCurrencyStore,
    ConfirmLowHealth,
    PlayerName,
    EventEndedPopup,
  }
}
