/*
 * Lists activity log entries, from story mode and battles to vault upgrades, reward claims and
 * info popups.
 */
namespace MTGPQ.Events
{
  public enum ActivityLogEvents
  {
    StoryMode,
    UpgradeVaultFeatured,
    DeckBuilding,
    QuickBattle,
    UpgradeVaultBooster,
    UpgradeVaultPlaneswalker,
    ClaimEventReward,
    ClaimEventV2Reward,
    DailyRewardInfo,
    ColorMasteryInfoPopup,
    ColorMasteryPlatinumInfoPopup
  }
}
