/*
 * Lists player profile events, with Close at zero and Back at one.
 */
namespace MTGPQ.Events
{
  public enum PlayerProfileEvents
  {
    Close,
    Back
  }
}
