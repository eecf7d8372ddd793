using Lorrorio.Unity.PresentationManager;

namespace MTGPQ.Events
{
    public class GameEventEventDispatcher : EventDispatcher<GameEventEvent>
    {
    }
}
