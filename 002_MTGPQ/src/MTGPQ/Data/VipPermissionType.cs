/*
 * Lists the permissions a VIP status may grant, from early access to tier locks, with None at
 * zero.
 */
namespace MTGPQ.Data
{
  public enum VipPermissionType
  {
    None,
    EarlyAccessCards,
    EarlyAccessPlaneswalkers,
    MasterPieceCrafting,
    ExclusiveCustomItem,
    DiscountPlaneswalkers,
    DiscountBoosters,
    ProfileVipIcon,
    UnlockVipTier,
    RenewalBonus,
    BonusReward,
    CustomDeckSlots,
    OneTimeOffer,
    LockedVipTier
  }
}
