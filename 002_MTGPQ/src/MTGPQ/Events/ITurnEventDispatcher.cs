/*
 * Exposes one get-only event, onEndTurn, for ending a turn.
 */
namespace MTGPQ.Events
{
  public interface ITurnEventDispatcher
  {
    EndTurnEvent onEndTurn { get; }
  }
}
