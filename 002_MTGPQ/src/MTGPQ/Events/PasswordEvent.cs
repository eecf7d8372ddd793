/*
 * Lists password events, with VerifyPin at zero and ModelChanged at one.
 */
namespace MTGPQ.Events
{
  public enum PasswordEvent
  {
    VerifyPin,
    ModelChanged
  }
}
