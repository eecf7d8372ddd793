using Lorrorio.Unity.PresentationManager;

namespace MTGPQ.Events
{
    public class RewardEventDispatcher : EventDispatcher<RewardEvent>
    {
    }
}
