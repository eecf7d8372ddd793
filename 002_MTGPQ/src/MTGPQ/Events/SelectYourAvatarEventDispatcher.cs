using Lorrorio.Unity.PresentationManager;

namespace MTGPQ.Events
{
    public class SelectYourAvatarEventDispatcher : EventDispatcher<SelectYourAvatarEvents>
    {
    }
}
