/*
 * Lists drop chance popup results, with Confirm at zero and Close at one.
 */
namespace MTGPQ.Events
{
  public enum DropChancePopupEvents
  {
    Confirm,
    Close,
  }
}
