/*
 * Lists player name events; GoToActivityLog is set to 4, so no member takes 3.
 */
namespace MTGPQ.Events
{
  public enum PlayerNameEvent
  {
    Facebook,
    Pass,
    Continue,
    GoToActivityLog = 4,
  }
}
