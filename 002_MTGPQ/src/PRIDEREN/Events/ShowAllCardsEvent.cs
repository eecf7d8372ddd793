using UnityEngine.Events;

namespace PRIDEREN.Events
{
    public class ShowAllCardsEvent : UnityEvent<bool>
    {
    }
}
