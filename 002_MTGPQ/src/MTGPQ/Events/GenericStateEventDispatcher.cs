using Lorrorio.Unity.PresentationManager;

namespace MTGPQ.Events
{
    public class GenericStateEventDispatcher : EventDispatcher<GenericStateEvents>
    {
    }
}
