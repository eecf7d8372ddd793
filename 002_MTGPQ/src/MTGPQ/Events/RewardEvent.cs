/*
 * Lists reward screen events, Exit, Claimed, Next and Cancel, counting from zero.
 */
namespace MTGPQ.Events
{
  public enum RewardEvent
  {
    Exit,
    Claimed,
    Next,
    Cancel
  }
}
