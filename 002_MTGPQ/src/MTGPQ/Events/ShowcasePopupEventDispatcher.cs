using Lorrorio.Unity.PresentationManager;

namespace MTGPQ.Events
{
    public class ShowcasePopupEventDispatcher : EventDispatcher<ShowcasePopupEvents>
    {
    }
}
