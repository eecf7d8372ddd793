/*
 * Exposes a PurchaseItemEvent under the name onPurchaseBundle, get-only.
 */
namespace MTGPQ.Events
{
  public interface IIAPItemEventDispatcher
  {
    PurchaseItemEvent onPurchaseBundle { get; }
  }
}
