/*
 * Combines the plane, planeswalker and encounter dispatchers, adding story node selection and a
 * plain UnityEvent.
 */
using UnityEngine.Events;

namespace MTGPQ.Events
{
  public interface IStoryModeEventDispatcher :
    IPlaneEventDispatcher,
    IPlaneswalkerEventDispatcher,
    IEncounterEventDispatcher
  {
    SelectStoryNodeEvent OnSelectStoryNodeEvent { get; }

    UnityEvent OnShowPlaneswalkerEvent { get; }
  }
}
