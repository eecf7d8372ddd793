/*
 * Lists Facebook login screen events, Close, Facebook and Back, counting from zero.
 */
namespace MTGPQ.Events
{
  public enum FacebookLoginEvent
  {
    Close,
    Facebook,
    Back
  }
}
