/*
 * Lists promotion kinds; there is no None member, so zero means Salvage.
 */
namespace MTGPQ.Data
{
  public enum PromotionType
  {
    Salvage,
    BoosterCraftDiscount
  }
}
