using Lorrorio.Unity.PresentationManager;

namespace MTGPQ.Events
{
    public class GameChatEventDispatcher : EventDispatcher<GameChatEvent>
    {
    }
}
