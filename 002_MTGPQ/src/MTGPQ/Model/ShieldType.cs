/*
 * Lists shield lifetimes: until end of turn, until the next turn begins, or permanent.
 */
namespace MTGPQ.Model
{
  public enum ShieldType
  {
    UntilEndOfTurn,
    UntilBeginningOfNextTurn,
    StaticPermanent,
  }
}
