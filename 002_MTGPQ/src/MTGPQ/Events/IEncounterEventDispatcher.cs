/*
 * Exposes get-only events for selecting and exiting an encounter.
 */
namespace MTGPQ.Events
{
  public interface IEncounterEventDispatcher
  {
    SelectEncounterEvent OnSelectEncounterEvent { get; }

    ExitEncounterEvent OnExitEncounterEvent { get; }
  }
}
