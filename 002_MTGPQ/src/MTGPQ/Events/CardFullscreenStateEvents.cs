/*
 * Lists events from the fullscreen card view: Close or FindCard.
 */
namespace MTGPQ.Events
{
  public enum CardFullscreenStateEvents
  {
    Close,
    FindCard
  }
}
