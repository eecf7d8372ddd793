/*
 * Lists target orderings, with FirstToLast at zero as the default value.
 */
namespace MTGPQ.Data
{
  public enum TargetPriority
  {
    FirstToLast,
    LastToFirst,
    Random
  }
}
