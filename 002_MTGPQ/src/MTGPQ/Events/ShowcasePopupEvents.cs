/*
 * Lists showcase popup results, with Confirm at zero and Close at one.
 */
namespace MTGPQ.Events
{
  public enum ShowcasePopupEvents
  {
    Confirm,
    Close,
  }
}
