using Lorrorio.Unity.PresentationManager;

namespace MTGPQ.Events
{
    public class GameMenuEventDispatcher : EventDispatcher<GameMenuEvents>
    {
    }
}
