/*
 * Lists announcement kinds, from availability and promotions to boosts, events, Facebook and side
 * quests.
 */
namespace MTGPQ.Service
{
  public enum AnnouncementType
  {
    CharacterAvailability,
    CheapForging,
    IAPPromotion,
    ReputationBoost,
    ReviveDiscount,
    XPBoost,
    MultiplayerEvent,
    Facebook,
    SideQuest
  }
}
