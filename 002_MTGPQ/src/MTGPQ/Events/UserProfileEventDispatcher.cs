using Lorrorio.Unity.PresentationManager;

namespace MTGPQ.Events
{
    public class UserProfileEventDispatcher : EventDispatcher<UserProfileEvents>
    {
    }
}
