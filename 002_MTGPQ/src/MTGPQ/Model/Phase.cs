/*
 * Lists phases, from Idle at zero through Ending at five.
 */
namespace MTGPQ.Model
{
  public enum Phase
  {
    Idle,
    Beginning,
    Main,
    Match,
    Combat,
    Ending,
  }
}
