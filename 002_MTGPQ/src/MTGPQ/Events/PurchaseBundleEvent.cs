using UnityEngine.Events;

namespace MTGPQ.Events
{
    // A store bundle bought: the id of its product
    public class PurchaseBundleEvent : UnityEvent<string> { }
}
