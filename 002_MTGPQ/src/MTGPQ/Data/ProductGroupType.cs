/*
 * Lists product groups, with Default at zero so that unset fields fall to it.
 */
namespace MTGPQ.Data
{
  public enum ProductGroupType
  {
    Default,
    Fblthp,
    Gingebrute,
  }
}
