/*
 * Exposes a single get-only event for deck selection.
 */
namespace MTGPQ.Events
{
  public interface IDeckEventDispatcher
  {
    SelectDeckEvent OnSelectDeckEvent { get; }
  }
}
