/*
 * Lists confirmation popup results, with Confirm at zero and Close at one.
 */
namespace MTGPQ.Events
{
  public enum ConfirmationPopupEvents
  {
    Confirm,
    Close,
  }
}
