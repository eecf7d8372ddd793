using Lorrorio.Unity.PresentationManager;

namespace MTGPQ.Events
{
    public class PlayerProgressionStateEventDispatcher : EventDispatcher<PlayerProgressionStateEvents>
    {
    }
}
