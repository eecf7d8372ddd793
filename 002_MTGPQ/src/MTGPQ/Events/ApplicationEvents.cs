/*
 * Lists application-wide events: pause and quit, store, reward claims, level-ups, and requests to
 * show cards, products, progression, profile pickers and offers.
 */
namespace MTGPQ.Events
{
  public enum ApplicationEvents
  {
    OnPause,
    OnUnpause,
    OnQuit,
    OnStore,
    OnClaimReward,
    OnRestart,
    OnLevelUp,
    OnClaimRewardNoBackground,
    OnShowMasteredCard,
    OnShowTierUp,
    ShowCardFullscreen,
    ShowProductShowcase,
    ShowProductDropChance,
    ShowPlayerProgression,
    ShowPlayerProfile,
    OpenSelectYourAvatar,
    OpenSelectYourTitle,
    ShowSpecialOffer
  }
}
