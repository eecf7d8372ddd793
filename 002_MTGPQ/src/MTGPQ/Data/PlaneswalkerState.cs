/*
 * Lists the states a planeswalker can hold, numbered from zero upward.
 */
namespace MTGPQ.Data
{
  public enum PlaneswalkerState
  {
    Ascend,
    Hexproof,
    PreventDamage,
    Devotion,
    ExperienceCounter,
  }
}
