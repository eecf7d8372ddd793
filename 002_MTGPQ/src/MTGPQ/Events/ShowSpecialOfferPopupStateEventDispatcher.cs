using Lorrorio.Unity.PresentationManager;

namespace MTGPQ.Events
{
    public class ShowSpecialOfferPopupStateEventDispatcher : EventDispatcher<ShowSpecialOfferPopupStateEvents>
    {
    }
}
