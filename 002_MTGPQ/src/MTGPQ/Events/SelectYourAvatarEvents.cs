/*
 * Holds one avatar selection event, Close, which takes the value zero.
 */
namespace MTGPQ.Events
{
  public enum SelectYourAvatarEvents
  {
    Close
  }
}
