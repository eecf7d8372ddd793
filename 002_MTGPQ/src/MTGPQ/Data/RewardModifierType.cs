/*
 * Chooses how a reward is modified, with Base at zero as the default.
 */
namespace MTGPQ.Data
{
  public enum RewardModifierType
  {
    Base,
    MultiplyByOpponentLevelDifference,
    MultiplyByLevelRange
  }
}
