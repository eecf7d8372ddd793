/*
 * Holds one title selection event, Close, which takes the value zero.
 */
namespace MTGPQ.Events
{
  public enum SelectYourTitleEvents
  {
    Close
  }
}
