using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine.Events;

namespace MTGPQ.Events
{
    public class SelectSeriesEvent : UnityEvent<SeriesType> { }
    public class SelectPlaneEvent : UnityEvent<Plane> { }
    public class ExitPlaneEvent : UnityEvent { }
    public class SelectEncounterEvent : UnityEvent<Encounter> { }
    public class ExitEncounterEvent : UnityEvent { }
    public class SelectStoryNodeEvent : UnityEvent { }

    /// <summary>
    /// Dispatches the events of the story mode's scene (series, planes, encounters, planeswalker); its timers ask
    /// the story mode to reload (DeckEvents.Reload).
    /// </summary>
    public class StoryModeEventDispatcher : Lorrorio.Unity.PresentationManager.EventDispatcher<DeckEvents>, IStoryModeEventDispatcher
    {
        private readonly SelectPlaneEvent _onSelectPlaneEvent = new SelectPlaneEvent();
        public SelectPlaneEvent OnSelectPlaneEvent { get { return _onSelectPlaneEvent; } }

        private readonly ExitPlaneEvent _onExitPlaneEvent = new ExitPlaneEvent();
        public ExitPlaneEvent OnExitPlaneEvent { get { return _onExitPlaneEvent; } }

        private readonly SelectSeriesEvent _onSelectSeriesEvent = new SelectSeriesEvent();
        public SelectSeriesEvent OnSelectSeriesEvent { get { return _onSelectSeriesEvent; } }

        private readonly SelectPlaneswalkerEvent _onSelectPlaneswalkerEvent = new SelectPlaneswalkerEvent();
        public SelectPlaneswalkerEvent OnSelectPlaneswalkerEvent { get { return _onSelectPlaneswalkerEvent; } }

        private readonly SelectEncounterEvent _onSelectEncounterEvent = new SelectEncounterEvent();
        public SelectEncounterEvent OnSelectEncounterEvent { get { return _onSelectEncounterEvent; } }

        private readonly ExitEncounterEvent _onExitEncounterEvent = new ExitEncounterEvent();
        public ExitEncounterEvent OnExitEncounterEvent { get { return _onExitEncounterEvent; } }

        private readonly SelectStoryNodeEvent _onSelectStoryNodeEvent = new SelectStoryNodeEvent();
        public SelectStoryNodeEvent OnSelectStoryNodeEvent { get { return _onSelectStoryNodeEvent; } }

        private readonly UnityEvent _onShowPlaneswalkerEvent = new UnityEvent();
        public UnityEvent OnShowPlaneswalkerEvent { get { return _onShowPlaneswalkerEvent; } }
    }
}
