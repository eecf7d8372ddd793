/*
 * Lists stack positions; Last is zero, so an unset value means Last.
 */
namespace MTGPQ.Data
{
  public enum StackPosition
  {
    Last,
    First,
    Any,
    Random
  }
}
