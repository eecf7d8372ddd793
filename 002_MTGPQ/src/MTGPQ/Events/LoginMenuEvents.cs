/*
 * Lists login menu choices, Guest, Facebook and Exit, counting from zero.
 */
namespace MTGPQ.Events
{
  public enum LoginMenuEvents
  {
    Guest,
    Facebook,
    Exit
  }
}
