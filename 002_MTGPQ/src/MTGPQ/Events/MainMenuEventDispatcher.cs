using Lorrorio.Unity.PresentationManager;

namespace MTGPQ.Events
{
    public class MainMenuEventDispatcher : EventDispatcher<MainMenuEvents>
    {
    }
}
