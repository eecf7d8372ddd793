using Lorrorio.Unity.PresentationManager;

namespace MTGPQ.Events
{
    public class SocialEventDispatcher : EventDispatcher<SocialEvent>
    {
    }
}
