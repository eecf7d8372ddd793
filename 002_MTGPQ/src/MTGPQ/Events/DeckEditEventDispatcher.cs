using Lorrorio.Unity.PresentationManager;

namespace MTGPQ.Events
{
    public class DeckEditEventDispatcher : EventDispatcher<DeckEvents>
    {
    }
}
