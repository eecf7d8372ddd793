/*
 * Lists special offer popup events: close, or the vault promo opened from the main or game menu.
 */
namespace MTGPQ.Events
{
  public enum ShowSpecialOfferPopupStateEvents
  {
    Close,
    UpgradeVaultPromoFromMainMenu,
    UpgradeVaultPromoFromGameMenu,
  }
}
