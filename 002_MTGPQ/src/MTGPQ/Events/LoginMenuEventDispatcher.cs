using Lorrorio.Unity.PresentationManager;

namespace MTGPQ.Events
{
    public class LoginMenuEventDispatcher : EventDispatcher<LoginMenuEvents>
    {
    }
}
