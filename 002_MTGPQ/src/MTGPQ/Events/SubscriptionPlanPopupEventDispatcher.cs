using Lorrorio.Unity.PresentationManager;

namespace MTGPQ.Events
{
    public class SubscriptionPlanPopupEventDispatcher : EventDispatcher<SubscriptionPlanPopupEvents>
    {
    }
}
