/*
 * Lists vault kinds for products, with None at zero as the default value.
 */
namespace MTGPQ.Data
{
  public enum ProductVaultType
  {
    None,
    Legacy,
    Basic,
    Super,
    Premium,
    Elite1,
    Elite2,
    CollectionBasic,
    CollectionSuper
  }
}
