using Lorrorio.Unity.PresentationManager;

namespace MTGPQ.Events
{
    public class ProgressionEventDispatcher : EventDispatcher<ProgressionEvents>
    {
    }
}
