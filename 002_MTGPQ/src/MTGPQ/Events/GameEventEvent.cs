/*
 * Lists game event actions: reload, reload keeping the current event, and join.
 */
using MTGPQ.Controller;
using MTGPQ.Model;
using UnityEngine.Events;

namespace MTGPQ.Events
{
  public enum GameEventEvent
  {
    Reload,
    ReloadAndKeepCurrentEvent,
    Join
  }
}
