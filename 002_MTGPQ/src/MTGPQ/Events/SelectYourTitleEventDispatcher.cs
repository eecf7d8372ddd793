using Lorrorio.Unity.PresentationManager;

namespace MTGPQ.Events
{
    public class SelectYourTitleEventDispatcher : EventDispatcher<SelectYourTitleEvents>
    {
    }
}
