/*
 * Builds a swipeable carousel of chapter nodes for one game event, refreshes each chapter's refill
 * countdown every frame, and runs the pick-deck-then-save flow when a chapter is tapped.
 * ShowChapterNode rebuilds the views and sets _selectedGameEvent, which RefreshNodes and the click
 * handler read afterwards. A tap opens the chapter's current encounter through the main
 * controller, whose callback starts the DoDeckAssign coroutine. That coroutine opens the pre-fight
 * screen and polls two flags set by listener callbacks. It then queues a backend request and
 * reopens the encounter through the onAssign callback.
 */
using Lorrorio.Localization;
using Lorrorio.UI;
using MTGPQ.Controller;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.Service;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace MTGPQ.Controller
{
    public class EventChapterNodeController : MonoBehaviour
    {
        [SerializeField]
        private UGUIFullscreenView _chapterCarouselView;

        [SerializeField]
        private GameObject _chapterNodePrefab;

        [SerializeField]
        private EventEncounterController _mainController;

        [SerializeField]
        private MainMenuEventDispatcher _mainMenuEventDispatcher;

        [SerializeField]
        private PreFightEventDispatcher _preFightEventDispatcher;

        /// <summary>
        /// Kept in the same order as the event's Chapters; Update and RefreshNodes both iterate it
        /// by index.
        /// </summary>
        private List<EventChapterNodeView> _chapterViews = new List<EventChapterNodeView>();
        private GameEvent _selectedGameEvent;
        private Planeswalker _selectedPlaneswalker;
        private Deck _selectedDeck;

        /// <summary>
        /// Polled by DoDeckAssign's wait loop. The select callbacks each set one flag, and the
        /// close callback sets both.
        /// </summary>
        private bool _planesWalkerAssigned;
        private bool _deckAssigned;

        void Update()
        {
            for (int i = 0; i < _chapterViews.Count; ++i)
            {
                Chapter c = _chapterViews[i].Chapter;
                // A positive timestamp means a refill clock is running; otherwise the chapter's
                // timer is hidden.
                if (c.LastRefillTimestamp > 0)
                {
                    DateTime serverTime = NetworkTime.UtcTime();
                    // The network time is scaled by 1000 into the same unit as LastRefillTimestamp
                    // and RefillTime, which the TimeSpan below reads as milliseconds.
                    long t = NetworkTime.DateTimeToTimeStamp(serverTime) * 1000L;
                    long d = t - c.LastRefillTimestamp;
                    // Example: RefillTime 60000 and d 150000 give count 2 and rest 30000, so ts is
                    // 30 seconds until the next refill.
                    int count = Mathf.FloorToInt(d / c.RefillTime);
                    int rest = Mathf.FloorToInt(d % c.RefillTime);

                    TimeSpan ts = new TimeSpan(0, 0, 0, 0, c.RefillTime - rest);

                    // Example: RefillCount 1, count 2 and PointUsed 3 give 2. The clamp keeps
                    // refilled points within the points already spent. Only an increase triggers
                    // RefreshNodes, so the refresh does not run every frame.
                    int refilled = Mathf.Clamp(count * c.RefillCount, 0, c.PointUsed);
                    if (refilled > c.Refilled)
                    {
                        c.Refilled = refilled;
                        RefreshNodes();
                    }

                    // The countdown shows only while no fights are left in the chapter.
                    if (_chapterViews[i].Chapter.FightLeft == 0)
                    {
                        if (!_chapterViews[i].TimerParent.activeSelf)
                        {
                            _chapterViews[i].TimerParent.SetActive(true);
                        }

                        // One day uses the singular text and more days the plural. Under a day the
                        // format is hours:minutes, and under an hour minutes:seconds; for example,
                        // 1h05m shows "01:05".
                        if (ts.Days == 1)
                        {
                            _chapterViews[i].Timer.text = string.Format(Localization.GetString("General_Day"), ts.Days.ToString());
                        }
                        else if (ts.Days > 1)
                        {
                            _chapterViews[i].Timer.text = string.Format(Localization.GetString("General_Days"), ts.Days.ToString());
                        }
                        else if (ts.Hours > 0)
                        {
                            _chapterViews[i].Timer.text = string.Format("{0}:{1}", ts.Hours.ToString("00"), ts.Minutes.ToString("00"));
                        }
                        else
                        {
                            _chapterViews[i].Timer.text = string.Format("{0}:{1}", ts.Minutes.ToString("00"), ts.Seconds.ToString("00"));
                        }
                    }
                    else
                    {
                        if (_chapterViews[i].TimerParent.activeSelf)
                        {
                            _chapterViews[i].TimerParent.SetActive(false);
                        }
                    }
                }
                else
                {
                    _chapterViews[i].TimerParent.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Reads _selectedGameEvent, so it needs ShowChapterNode to have run first. Label ien shows
        /// the level of Chapter.Nodes[ien], so Nodes must be at least as long as EncounterLabels.
        /// </summary>
        private void RefreshNodes()
        {
            for (int ic = 0; ic < _chapterViews.Count; ++ic)
            {
                _chapterViews[ic].RefreshPoints(_selectedGameEvent);
                for (int ien = 0; ien < _chapterViews[ic].EncounterLabels.Count; ++ien)
                {
                    Encounter encounter = _selectedGameEvent.GetEncounter(_chapterViews[ic].Chapter.Nodes[ien]);
                    _chapterViews[ic].EncounterLabels[ien].text = string.Format(Localization.GetString("General_Level"), encounter.Level);
                }
            }
        }

        public void ShowChapterNode(GameEvent gameEvent)
        {
            // Destroy is deferred to the end of the frame, so the old nodes linger briefly while
            // the new ones are added beside them.
            foreach (Transform child in _chapterCarouselView.HiddenRoot)
            {
                UnityEngine.Object.Destroy(child.gameObject);
            }

            if (_chapterViews != null)
            {
                _chapterViews.Clear();
            }
            _selectedGameEvent = gameEvent;

            for (int ic = 0; ic < gameEvent.Chapters.Count; ++ic)
            {
                GameObject chapterGo = UnityEngine.Object.Instantiate(_chapterNodePrefab);
                // worldPositionStays false keeps the prefab's local layout under the carousel
                // root.
                chapterGo.transform.SetParent(_chapterCarouselView.HiddenRoot, false);

                EventChapterNodeView chapterView = chapterGo.GetComponent<EventChapterNodeView>();
                chapterView.Chapter = gameEvent.Chapters[ic];
                _chapterViews.Add(chapterView);

                ArtManager.RequestRawImageSprite(gameEvent.Chapters[ic].Background, chapterView.Background, Constants.kBackgroundSubPath + gameEvent.Chapters[ic].Background);

                // begin drag trigger
                EventTrigger trigger = chapterGo.AddComponent<EventTrigger>();
                // Each trigger type gets its own EventTrigger component. Every drag event on a
                // node is forwarded to all of the main controller's drag controls, so swiping over
                // a node still drives them.
                EventTrigger.Entry entry = new EventTrigger.Entry();
                entry.eventID = EventTriggerType.BeginDrag;
                for (int id = 0; id < _mainController.DragControls.Count; ++id)
                {
                    // The helper gives each lambda its own captured control. An inline lambda here
                    // would capture the shared loop variable id and read its final value.
                    AddBeginDragCallback(entry.callback, _mainController.DragControls[id]);
                }
                trigger.triggers.Add(entry);

                // drag trigger
                trigger = chapterGo.AddComponent<EventTrigger>();
                entry = new EventTrigger.Entry();
                entry.eventID = EventTriggerType.Drag;
                for (int id = 0; id < _mainController.DragControls.Count; ++id)
                {
                    AddDragCallback(entry.callback, _mainController.DragControls[id]);
                }
                trigger.triggers.Add(entry);

                // end drag trigger
                trigger = chapterGo.AddComponent<EventTrigger>();
                entry = new EventTrigger.Entry();
                entry.eventID = EventTriggerType.EndDrag;
                for (int id = 0; id < _mainController.DragControls.Count; ++id)
                {
                    AddEndDragCallback(entry.callback, _mainController.DragControls[id]);
                }
                trigger.triggers.Add(entry);

                // tap trigger
                trigger = chapterGo.AddComponent<EventTrigger>();
                entry = new EventTrigger.Entry();
                entry.eventID = EventTriggerType.PointerClick;
                // Binds this chapter through the helper for the same capture reason as the drag
                // callbacks.
                AddClickCallback(entry.callback, gameEvent.Chapters[ic]);
                trigger.triggers.Add(entry);
            }

            RefreshNodes();
            _chapterCarouselView.Show(_chapterViews.Select(v => v.gameObject).ToList(), 0, true);
        }

        private void AddDragCallback(EventTrigger.TriggerEvent triggerEvent, UIDragToControlTween control)
        {
            triggerEvent.AddListener((data) => { control.OnDragForwarded((PointerEventData)data); });
        }

        private void AddBeginDragCallback(EventTrigger.TriggerEvent triggerEvent, UIDragToControlTween control)
        {
            triggerEvent.AddListener((data) => { control.OnBeginDragForwarded((PointerEventData)data); });
        }

        private void AddEndDragCallback(EventTrigger.TriggerEvent triggerEvent, UIDragToControlTween control)
        {
            triggerEvent.AddListener((data) => { control.OnEndDragForwarded((PointerEventData)data); });
        }

        private void AddClickCallback(EventTrigger.TriggerEvent triggerEvent, Chapter chapter)
        {
            triggerEvent.AddListener((data) => { OnChapterClick(chapter); });
        }

        /// <summary>
        /// Acts only when fights remain, the user has joined the event and the event is ongoing. It
        /// seeds the selections from the encounter's current deck and planeswalker before showing
        /// it.
        /// </summary>
        private void OnChapterClick(Chapter chapter)
        {
            if (chapter.FightLeft > 0 && ApplicationContextProxy.UserProfile.JoinedEvents.Contains(_selectedGameEvent) && _selectedGameEvent.IsOnGoing())
            {
                Encounter encounter = _selectedGameEvent.GetEncounter(chapter.Nodes[chapter.CurrentIndex]);
                _selectedDeck = encounter.SelectedDeck;
                _selectedPlaneswalker = encounter.SelectedPlaneswalker;
                ShowEncounterAndAssign(encounter, _selectedGameEvent);
            }
        }

        /// <summary>
        /// The callback given to ShowEncounter returns the DoDeckAssign coroutine. Its onAssign
        /// calls this method again, so the encounter reopens with fresh data after a save or a
        /// cancel.
        /// </summary>
        private void ShowEncounterAndAssign(Encounter encounter, GameEvent gameEvent)
        {
            _mainController.ShowEncounter(encounter, null, gameEvent,
                (fn, ge) =>
                {
                    return DoDeckAssign(encounter, gameEvent, (e) =>
                    {
                        ShowEncounterAndAssign(e, gameEvent);
                    });
                }
            );
        }

        public IEnumerator DoDeckAssign(Encounter encounter, GameEvent gameEvent, Action<Encounter> onAssign)
        {
            PreFightStateParameters parameters = new PreFightStateParameters()
            {
                Encounter = encounter,
                GameEvent = gameEvent,
            };
            // The parameters must be set before PreFight is triggered so the pre-fight screen can
            // read them.
            _mainMenuEventDispatcher.Parameter = parameters;
            _mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.PreFight);

            // register for the event.
            _preFightEventDispatcher.OnSelectPlaneswalkerEvent.AddListener(OnPlaneswalkerSelected);
            _preFightEventDispatcher.OnSelectDeckEvent.AddListener(OnDeckSelected);
            _preFightEventDispatcher.AddListener(PreFightEvents.Close, OnPlaneswalkerSelectedCancel);

            // wait for the users.
            _selectedPlaneswalker = null;
            // The loop exits only after both a planeswalker and a deck are chosen, or after Close
            // sets both flags. _selectedDeck is not reset here and keeps the encounter's deck
            // until a callback changes it.
            _planesWalkerAssigned = false;
            _deckAssigned = false;
            while (!_planesWalkerAssigned || !_deckAssigned)
                yield return null;

            // de-register events
            _preFightEventDispatcher.OnSelectPlaneswalkerEvent.RemoveListener(OnPlaneswalkerSelected);
            _preFightEventDispatcher.OnSelectDeckEvent.RemoveListener(OnDeckSelected);
            _preFightEventDispatcher.RemoveListener(PreFightEvents.Close, OnPlaneswalkerSelectedCancel);

            // A null deck comes from a cancel or from an encounter that had none. In that case no
            // request is sent, but onAssign still runs.
            if (_selectedDeck != null)
            {
                // The factory lambda reads _selectedDeck when the repo invokes it, not when it is
                // created.
                IServiceRequestFactory factory = ServiceRequestFactory.CreateFactory(() =>
                    {
                        return EventService.AssignDeckToNode(_selectedDeck, encounter.GameEvent.Id,
                                 encounter.GameEvent.GetDeckAssignNodes(encounter.Id));
                    });
                BackendServiceRequestRepo repo = ApplicationContextProxy.BackendServiceRequestRepo;
                BackendServiceRequestSettings settings = new BackendServiceRequestSettings(true, false, -1, null, false, false) { AllowCancelOnError = true, ShowWaitingPopup = true };
                int requestId = repo.QueueBackendServiceRequest("GameEvent_AssignDeck", factory, settings);
                // Polls once per frame until the queued request finishes, whether it succeeds or
                // fails.
                while (!repo.IsBackendServiceRequestCompleted(requestId))
                    yield return null;

                // The local model is updated only on success. onAssign runs either way, so the
                // encounter reopens showing the stored assignment.
                if (repo.IsBackendServiceRequestSuccessful(requestId))
                {
                    encounter.GameEvent.AssignDeck(encounter, _selectedDeck, _selectedPlaneswalker);
                }
                if (onAssign != null)
                    onAssign(encounter);
            }
            else if (onAssign != null)
            {
                onAssign(encounter);
            }
        }

        private void OnPlaneswalkerSelectedCancel()
        {
            // Clears both selections and sets both flags. The wait loop then ends, and the backend
            // request is skipped.
            _selectedPlaneswalker = null;
            _selectedDeck = null;
            _planesWalkerAssigned = true;
            _deckAssigned = true;
        }

        private void OnPlaneswalkerSelected(Planeswalker selectedPlaneswalker)
        {
            _selectedPlaneswalker = selectedPlaneswalker;
            _planesWalkerAssigned = true;
        }

        private void OnDeckSelected(Deck selectedDeck)
        {
            // Picking a deck overrides any earlier planeswalker choice with the deck's own
            // planeswalker.
            _selectedPlaneswalker = selectedDeck.GetPlaneswalker();
            _selectedDeck = selectedDeck;
            _deckAssigned = true;
        }
    }
}
