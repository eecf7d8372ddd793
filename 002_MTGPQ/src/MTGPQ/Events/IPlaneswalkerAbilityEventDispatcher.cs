/*
 * Exposes one get-only event for casting a planeswalker ability.
 */
namespace MTGPQ.Events
{
  public interface IPlaneswalkerAbilityEventDispatcher
  {
    CastPlaneswalkerAbilityEvent OnCastPlaneswalkerAbility { get; }
  }
}
