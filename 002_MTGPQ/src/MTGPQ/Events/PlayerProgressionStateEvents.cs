/*
 * Holds one progression state event, Close, with the value zero.
 */
namespace MTGPQ.Events
{
  public enum PlayerProgressionStateEvents
  {
    Close
  }
}
