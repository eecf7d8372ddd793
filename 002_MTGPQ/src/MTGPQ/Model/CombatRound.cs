/*
 * Marks a combat round as First or Normal; zero means First.
 */
namespace MTGPQ.Model
{
  public enum CombatRound
  {
    First,
    Normal
  }
}
