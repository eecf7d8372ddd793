/*
 * Exposes one get-only event for purchasing a bundle, named onPurchaseBundle.
 */
namespace MTGPQ.Events
{
  public interface IIAPBundleEventDispatcher
  {
    PurchaseBundleEvent onPurchaseBundle { get; }
  }
}
