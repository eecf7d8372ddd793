/*
 * Lists subscription plan popup results, with Confirm at zero and Close at one.
 */
namespace MTGPQ.Events
{
  public enum SubscriptionPlanPopupEvents
  {
    Confirm,
    Close
  }
}
