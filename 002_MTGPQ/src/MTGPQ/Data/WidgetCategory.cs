/*
 * Lists widget categories, counting from Event at zero to Alert at twelve.
 */
namespace MTGPQ.Data
{
  public enum WidgetCategory
  {
    Event,
    Fight,
    Friend,
    Gift,
    Message,
    Promo,
    Stats,
    Story,
    Unlock,
    Alliance,
    Achievement,
    CustomPack,
    Alert
  }
}
