using Lorrorio.Unity.PresentationManager;

namespace MTGPQ.Events
{
    public class PasswordEventDispatcher : EventDispatcher<PasswordEvent>
    {
    }
}
