using UnityEngine.Events;

namespace MTGPQ.Events
{
    // A store item bought: the id of its product
    public class PurchaseItemEvent : UnityEvent<string> { }
}
