/*
 * Exposes one get-only event for selecting a planeswalker.
 */
namespace MTGPQ.Events
{
  public interface IPlaneswalkerEventDispatcher
  {
    SelectPlaneswalkerEvent OnSelectPlaneswalkerEvent { get; }
  }
}
