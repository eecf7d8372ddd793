using Lorrorio.Unity.PresentationManager;

namespace MTGPQ.Events
{
    public class TierUpEventDispatcher : EventDispatcher<TierUpEvent>
    {
    }
}
