/*
 * Lists targets for variable counts; AbilityCard through Other take zero to seven.
 */
namespace MTGPQ.Data
{
  public enum VariableCountTargetType
  {
    AbilityCard,
    AbilityController,
    TriggerCard,
    TriggerController,
    ContextCard,
    ContextController,
    Each,
    Other,
    /// <summary>
    /// The explicit 9 skips 8, so AdditiveFilterCount ends at 19.
    /// </summary>
    FirstCount = 9,
    LastCount,
    Gems,
    Opponent,
    Target,
    TargetGroup,
    RandomCount,
    DualFilterCount,
    LastSelectOneTarget,
    LastPickOneTarget,
    AdditiveFilterCount
  }
}
