using Lorrorio.Unity.PresentationManager;

namespace MTGPQ.Events
{
    public class PlayerProfileEventDispatcher : EventDispatcher<PlayerProfileEvents>
    {
    }
}
