/*
 * Combines the board, card, turn and planeswalker ability dispatchers and adds a quit game event.
 */
using UnityEngine.Events;

namespace MTGPQ.Events
{
  public interface IGameEventDispatcher :
    IBoardEventDispatcher,
    ICardEventDispatcher,
    ITurnEventDispatcher,
    IPlaneswalkerAbilityEventDispatcher
  {
    QuitGameEvent OnQuitGame { get; }
  }
}
