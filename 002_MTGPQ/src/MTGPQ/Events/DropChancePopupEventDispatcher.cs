using Lorrorio.Unity.PresentationManager;

namespace MTGPQ.Events
{
    public class DropChancePopupEventDispatcher : EventDispatcher<DropChancePopupEvents>
    {
    }
}
