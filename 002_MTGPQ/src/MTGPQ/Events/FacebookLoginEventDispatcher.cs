using Lorrorio.Unity.PresentationManager;

namespace MTGPQ.Events
{
    public class FacebookLoginEventDispatcher : EventDispatcher<FacebookLoginEvent>
    {
    }
}
