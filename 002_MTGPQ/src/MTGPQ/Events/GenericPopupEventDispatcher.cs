using Lorrorio.Unity.PresentationManager;

namespace MTGPQ.Events
{
    public class GenericPopupEventDispatcher : EventDispatcher<GenericPopupEvents>
    {
    }
}
