/*
 * Lists target kinds; the members up to Chain count from zero to seven.
 */
namespace MTGPQ.Data
{
  public enum TargetType
  {
    AbilityCard,
    TriggerCard,
    Each,
    Other,
    One,
    Another,
    Any,
    Chain,
    /// <summary>
    /// The explicit 10 skips 8 and 9, and later members count on from here, so None ends at 32.
    /// </summary>
    AbilityController = 10,
    TriggerController,
    ContextCard,
    ContextController,
    ChainController,
    FirstCount,
    LastCount,
    PickOne,
    PreviousAbilityTargets,
    Gems,
    PickOneRest,
    Opponent,
    SelectOneRest,
    RandomCount,
    ChainResult,
    CardOwnerController,
    TurnController,
    PickMultiple,
    LastPickOneTarget,
    LastSelectOneTarget,
    CardShareColorFirstCreature,
    Self,
    None
  }
}
