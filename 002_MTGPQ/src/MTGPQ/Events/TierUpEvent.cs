/*
 * Holds one tier-up event, Exit, which takes the value zero.
 */
namespace MTGPQ.Events
{
  public enum TierUpEvent
  {
    Exit
  }
}
