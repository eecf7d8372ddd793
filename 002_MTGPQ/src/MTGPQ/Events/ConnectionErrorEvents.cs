/*
 * Holds one connection error event, Retry, which takes the value zero.
 */
namespace MTGPQ.Events
{
  public enum ConnectionErrorEvents
  {
    Retry
  }
}
