/*
 * Lists profile customization item kinds, avatar or title, with None at zero.
 */
namespace MTGPQ.Data
{
  public enum ProfileCustomizationItemType
  {
    None,
    Avatar,
    Title
  }
}
