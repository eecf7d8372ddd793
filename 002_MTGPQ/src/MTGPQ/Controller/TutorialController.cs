/*
 * Turns gameplay events into encounter tutorial popups and keeps a separate set of contextual
 * tutorial popups. Awake publishes the instance through the static Instance field. Start decides
 * whether the current encounter's tutorial sequence restarts or is skipped, and gameplay code then
 * runs the On...TutorialEvent coroutines as things happen. Each handler reads
 * ApplicationContextProxy.Encounter.CurrentTutorial, completes it if this event is its dismiss
 * trigger, then reads it again and, if the trigger type, side flags, card filter or counter agree,
 * runs and waits on its popup coroutine. CardMatchTutorialFilter is the card test shared by the
 * card handlers, and static helpers record encounter tutorial completion in the user profile
 * through ProfileService.
 */
using Lorrorio.Core;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;
using MTGPQ.Service;
using MTGPQ.Utilities;
using MTGPQ.View;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace MTGPQ.Controller
{
    /// <summary>
    /// Nearly every handler is an iterator method, so none of its checks, counter increments or
    /// dismissals run until the returned enumerator is started with StartCoroutine or yielded from
    /// another coroutine; simply calling a handler and dropping the result does nothing at all.
    /// </summary>
    public class TutorialController : MonoBehaviour
    {
        #region FIELDS
        /// <summary>
        /// Contextual popup currently on screen. While it is non-null,
        /// CreateContextualTutorialPopup will not create another one, and
        /// OnContextualTutorialApproval is the place that destroys the object and clears this
        /// reference again.
        /// </summary>
        private GameObject _contextualPopup = null;
        /// <summary>
        /// Set by OnContextualTutorialApproval to end the per-frame wait loop in
        /// CreateContextualTutorialPopup; it is reset to false right before that loop starts, so a
        /// stale true from an earlier popup cannot end the wait early.
        /// </summary>
        private bool _completedShowingContextualPopup = false;
        /// <summary>
        /// Backing field of IsShowingPopup. It is set when a contextual popup is created, and
        /// cleared on approval and in Start, so a new scene never starts believing a popup is up.
        /// GenericContextualTuto returns at once while it is true.
        /// </summary>
        private bool _currentlyShowingPopup = false;

        /// <summary>
        /// Static, so one value is shared by every instance and can be read without going through
        /// Instance; the class exposes it only through the IsShowingTutorialPopup property.
        /// </summary>
        private static bool _isShowingTutorialPopup = false;
        #endregion

        #region PROPERTIES

        public static bool IsShowingTutorialPopup
        {
            get { return _isShowingTutorialPopup; }
            set { _isShowingTutorialPopup = value; }
        }

        #endregion

        #region UNITY CODE
        /// <summary>
        /// Last awakened controller. Awake overwrites it and OnDestroy sets it to null without
        /// checking which instance is stored, so with two live controllers destroying either one
        /// clears the reference.
        /// </summary>
        public static TutorialController Instance;

        void Awake()
        {
            TutorialController.Instance = this;
        }

        void OnDestroy()
        {
            TutorialController.Instance = null;
        }

        public void Start()
        {
            // Cleared before any tutorial work so that IsShowingPopup starts false for the new
            // scene, whatever an earlier controller left behind.
            _currentlyShowingPopup = false;
            // Skipped entirely for encounters without tutorial events, leaving TutorialIndex as it
            // was.
            if (IsTutorialEncounter())
            {
                // Set flag at non-completed encounter if Do Not Repeat tutorial is on user preferences
                bool bEncounterCleared = false;
                // The stored preference is read only when the encounter data asks for
                // non-repeating tutorials; otherwise the sequence always restarts at index 0. A
                // stored 1 under the encounter's repeat key moves TutorialIndex to the event
                // count, one past the last event; e.g. with 5 events the index becomes 5, so the
                // run starts with every event already passed. Any other value, or a missing key
                // (read as the default 0), restarts at 0.
                if (ApplicationContextProxy.Encounter.Data.DoNotRepeatTutorial)
                    bEncounterCleared = PlayerPrefs.GetInt(GameUtility.GetEncounterTutorialRepeatKey(ApplicationContextProxy.Encounter), 0) == 1;

                // Remove tutorial at non-completed encounter if Do Not Repeat tutorial is on user preferences
                if (bEncounterCleared)
                    ApplicationContextProxy.Encounter.TutorialIndex = ApplicationContextProxy.Encounter.GetTutorialEvents().Count;
                else
                    ApplicationContextProxy.Encounter.TutorialIndex = 0;
            }
        }

        /// <summary>
        /// True only when an encounter is loaded and it holds at least one tutorial event; a null
        /// event list counts as none. Most handlers open with this test, so they do nothing outside
        /// tutorial encounters.
        /// </summary>
        bool IsTutorialEncounter()
        {
            Encounter encounter = ApplicationContextProxy.Encounter;

            // Bail if no encounter
            if (encounter == null)
            {
                return false;
            }

            // GetTutorialEvents is called twice, once for the null check and once for the count.
            return encounter.GetTutorialEvents() != null && encounter.GetTutorialEvents().Count > 0;
        }
        #endregion

        #region ENCOUNTER TUTORIAL EVENTS
        /// <summary>
        /// True while a contextual popup made by this controller is up. It is also writable from
        /// outside, which lets other code hold GenericContextualTuto off or release it.
        /// </summary>
        public bool IsShowingPopup
        {
            get { return _currentlyShowingPopup; }
            set { _currentlyShowingPopup = value; }
        }

        /// <summary>
        /// Short form for id-based checks. With a non-empty id list only the ids matter; with a
        /// null or empty list the card must be a support that carries the Aftermath evergreen
        /// component, because ignoreEvergreen is passed as false.
        /// </summary>
        private bool CardMatchTutorialFilter(Card card, List<string> lCardIds)
        {
            return CardMatchTutorialFilter(card, CardType.Support, EvergreenType.Aftermath, false, lCardIds);
        }

        /// <summary>
        /// Card test shared by the handlers. A non-empty id list takes priority, and type,
        /// evergreen and ignoreEvergreen are then not looked at; otherwise the card must be of the
        /// given type and, unless ignoreEvergreen is set, carry the component mapped from the
        /// evergreen value.
        /// </summary>
        private bool CardMatchTutorialFilter(Card card, CardType type, EvergreenType evergreen, bool ignoreEvergreen,
                                             List<string> lCardIds)
        {
            bool bValid = false;
            #region LIST SORT
            if (lCardIds != null && lCardIds.Count > 0)
            {
                // A list holding exactly one null or empty id acts as a wildcard and accepts every
                // card. A longer list that happens to contain an empty entry is not a wildcard and
                // falls through to the normal id lookup.
                if (lCardIds.Count == 1 && string.IsNullOrEmpty(lCardIds[0]))
                {
                    bValid = true;
                }
                else
                {
                    // Exact string match of the card's StaticID against the list entries; an empty
                    // entry inside a longer list can only match a card whose StaticID is itself
                    // empty.
                    var staticId = card.StaticID;
                    if (lCardIds.Contains(staticId))
                    {
                        bValid = true;
                    }
                }
            }
            else
            {
                bool IsCardType = false;
                bool IsSortable = true;
                #region CARDTYPE SORT
                // Only creature, spell and support are recognised here; any other type,
                // Planeswalker for example, makes the card fail this branch no matter which
                // evergreen or ignoreEvergreen values are passed.
                switch (type)
                {
                    case CardType.Creature:
                        IsCardType = card.IsCreature;
                        break;
                    case CardType.Spell:
                        IsCardType = card.IsSpell;
                        break;
                    case CardType.Support:
                        IsCardType = card.IsSupport;
                        break;
                    default:
                        IsCardType = false;
                        break;
                }
                #endregion
                if (IsCardType)
                {
                    #region EVERGREEN SORT
                    // The evergreen value is mapped to an effect component type and looked up on
                    // the card. Trace: type Creature, a creature card without that component,
                    // ignoreEvergreen false: IsSortable becomes false and the result is false; the
                    // same card with ignoreEvergreen true passes on type alone.
                    Type evergreenType = EffectUtility.GetTypeFromEvergreen(evergreen);
                    if (null == card.GetComponent(evergreenType))
                    {
                        IsSortable = false;
                    }
                    bValid = IsSortable || ignoreEvergreen;
                    #endregion
                }
                else
                {
                    // Wrong card type always fails, and ignoreEvergreen cannot rescue it.
                    bValid = false;
                }
            }
            #endregion
            return bValid;
        }

        /// <summary>
        /// Encounter start. There is no side gate and no counter here: a current tutorial whose
        /// trigger is OnEncounterStart has its popup requested on the first call.
        /// </summary>
        public IEnumerator OnEncounterBeginTutorialEvent()
        {
            if (IsTutorialEncounter())
            {
                // Check dissmiss in case that tutorial has this flag, but event type is not the same
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                    EncounterTutorialEventType.OnEncounterStart)
                {
                    // Completion runs before the trigger test and CurrentTutorial is read again
                    // afterwards, so if completing moves the encounter on to its next tutorial,
                    // that next one can be triggered by this same event in the same call.
                    ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
                }

                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.EventTriggerType == EncounterTutorialEventType.OnEncounterStart)
                {
                    // CreateTutorialPopup is wrapped in a CoreTask; the popup coroutine is started
                    // only when Prime returns true, and this handler then waits until it finishes,
                    // so the caller's own coroutine is held for as long as the popup runs.
                    CoreTask task = CoreTask.Wrap(ApplicationContextProxy.Encounter.CurrentTutorial.CreateTutorialPopup());
                    if (task.Prime())
                    {
                        yield return StartCoroutine(task);
                    }
                }
            }
        }


        /// <summary>
        /// Start of combat for one side, with the standard side gate and counter.
        /// </summary>
        public IEnumerator OnBeginCombatTutorialEvent(PlayerController playerController)
        {
            if (IsTutorialEncounter())
            {
                // Check dissmiss in case that tutorial has this flag, but event type is not the same
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                    EncounterTutorialEventType.OnBeginCombat)
                {
                    ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
                }

                if (ApplicationContextProxy.Encounter.CurrentTutorial != null)
                {
                    EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;
                    // Side gate used by most per-player handlers: the Player flag matches the
                    // human's controller, the Opponent flag matches the other controller, and
                    // equal flags, both set or both clear, match either side.
                    if (
                        (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnBeginCombat &&
                         tutorial.Data.Player && playerController.IsHumanPlayer())
                        || (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnBeginCombat &&
                            tutorial.Data.Opponent && !playerController.IsHumanPlayer())
                        || (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnBeginCombat &&
                            tutorial.Data.Opponent == tutorial.Data.Player))
                    {
                        // Count system
                        if (tutorial.Data.Count != 0)
                            if (++tutorial.Counter < tutorial.Data.Count)
                                yield break;

                        // Reached only once the counter allows it. With Count 3 the first two
                        // matching calls raise Counter to 1 and 2 and stop; the third makes it 3,
                        // no longer below 3, and the popup is requested, as it is on any later
                        // call while Counter keeps rising. Count 0 shows on the first matching
                        // call.
                        CoreTask task = CoreTask.Wrap(tutorial.CreateTutorialPopup());
                        if (task.Prime())
                        {
                            yield return StartCoroutine(task);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Spawned activity gems. This shares the OnGemActivitySpawned trigger with
        /// OnSpawningSupportGemTutorialEvent and takes every tutorial whose CardType is not
        /// Support, leaving Support ones to that handler; both handlers dismiss on the same trigger
        /// type without looking at CardType.
        /// </summary>
        public IEnumerator OnSpawningActivityGemTutorialEvent()
        {
            if (IsTutorialEncounter())
            {
                // Check dissmiss in case that tutorial has this flag, but event type is not the same
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                    EncounterTutorialEventType.OnGemActivitySpawned)
                {
                    ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
                }

                // The CardType test is the only thing separating this trigger from the support-gem
                // one; there is no side gate or counter.
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    (ApplicationContextProxy.Encounter.CurrentTutorial.Data.EventTriggerType ==
                     EncounterTutorialEventType.OnGemActivitySpawned &&
                     ApplicationContextProxy.Encounter.CurrentTutorial.Data.CardType != CardType.Support))
                {
                    CoreTask task = CoreTask.Wrap(ApplicationContextProxy.Encounter.CurrentTutorial.CreateTutorialPopup());
                    if (task.Prime())
                    {
                        yield return StartCoroutine(task);
                    }
                }
            }
        }

        /// <summary>
        /// Matched activity gems, with the same CardType split as the spawn handlers. The dismiss
        /// and trigger steps run without first checking IsTutorialEncounter.
        /// </summary>
        public IEnumerator OnMatchActivityGemTutorialEvent()
        {
					if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
							ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
							EncounterTutorialEventType.OnGemActivityMatched)
					{
						ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
					}

					if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
							(ApplicationContextProxy.Encounter.CurrentTutorial.Data.EventTriggerType ==
							 EncounterTutorialEventType.OnGemActivityMatched &&
							 ApplicationContextProxy.Encounter.CurrentTutorial.Data.CardType != CardType.Support))
					{
						CoreTask task = CoreTask.Wrap(ApplicationContextProxy.Encounter.CurrentTutorial.CreateTutorialPopup());
							if (task.Prime())
							{
									yield return StartCoroutine(task);
							}
					}
        }

        /// <summary>
        /// Support-gem counterpart of OnSpawningActivityGemTutorialEvent: only tutorials whose
        /// CardType is Support trigger here.
        /// </summary>
        public IEnumerator OnSpawningSupportGemTutorialEvent()
        {
            if (IsTutorialEncounter())
            {
                // Check dissmiss in case that tutorial has this flag, but event type is not the same
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                    EncounterTutorialEventType.OnGemActivitySpawned)
                {
                    // The dismiss condition is identical to the activity-gem handler's, so
                    // whichever of the two runs first completes a tutorial dismissed by a spawn.
                    ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
                }

                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    (ApplicationContextProxy.Encounter.CurrentTutorial.Data.EventTriggerType ==
                     EncounterTutorialEventType.OnGemActivitySpawned &&
                     ApplicationContextProxy.Encounter.CurrentTutorial.Data.CardType == CardType.Support))
                {
                    CoreTask task = CoreTask.Wrap(ApplicationContextProxy.Encounter.CurrentTutorial.CreateTutorialPopup());
                    if (task.Prime())
                    {
                        yield return StartCoroutine(task);
                    }
                }
            }
        }

        /// <summary>
        /// Support-gem counterpart of OnMatchActivityGemTutorialEvent, gated by
        /// IsTutorialEncounter.
        /// </summary>
        public IEnumerator OnMatchSupportGemTutorialEvent()
        {
            if (IsTutorialEncounter())
            {
                // Check dissmiss in case that tutorial has this flag, but event type is not the same
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                    EncounterTutorialEventType.OnGemActivityMatched)
                {
                    ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
                }

                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    (ApplicationContextProxy.Encounter.CurrentTutorial.Data.EventTriggerType ==
                     EncounterTutorialEventType.OnGemActivityMatched &&
                     ApplicationContextProxy.Encounter.CurrentTutorial.Data.CardType == CardType.Support))
                {
                    CoreTask task = CoreTask.Wrap(ApplicationContextProxy.Encounter.CurrentTutorial.CreateTutorialPopup());
                    if (task.Prime())
                    {
                        yield return StartCoroutine(task);
                    }
                }
            }
        }

        /// <summary>
        /// Start of upkeep for one side, with the same side gate and counter as
        /// OnBeginCombatTutorialEvent.
        /// </summary>
        public IEnumerator OnBeginUpkeepTutorialEvent(PlayerController playerController)
        {
            if (IsTutorialEncounter())
            {
                // Check dissmiss in case that tutorial has this flag, but event type is not the same
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                    EncounterTutorialEventType.OnBeginUpkeep)
                {
                    ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
                }

                if (ApplicationContextProxy.Encounter.CurrentTutorial != null)
                {
                    EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;
                    if (
                        (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnBeginUpkeep &&
                         tutorial.Data.Player && playerController.IsHumanPlayer())
                        || (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnBeginUpkeep &&
                            tutorial.Data.Opponent && !playerController.IsHumanPlayer())
                        || (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnBeginUpkeep &&
                            tutorial.Data.Opponent == tutorial.Data.Player))
                    {
                        // Count system
                        if (tutorial.Data.Count != 0)
                            if (++tutorial.Counter < tutorial.Data.Count)
                                yield break;

                        CoreTask task = CoreTask.Wrap(tutorial.CreateTutorialPopup());
                        if (task.Prime())
                        {
                            yield return StartCoroutine(task);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Card draw for one side, with the standard side gate and counter.
        /// </summary>
        public IEnumerator OnCardDrawTutorialEvent(PlayerController playerController)
        {
            if (IsTutorialEncounter())
            {
                // Check dissmiss in case that tutorial has this flag, but event type is not the same
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                    EncounterTutorialEventType.OnDrawCard)
                {
                    ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
                }

                if (ApplicationContextProxy.Encounter.CurrentTutorial != null)
                {
                    EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;
                    if (
                        (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnDrawCard &&
                         tutorial.Data.Player && playerController.IsHumanPlayer())
                        || (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnDrawCard &&
                            tutorial.Data.Opponent && !playerController.IsHumanPlayer())
                        || (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnDrawCard &&
                            tutorial.Data.Opponent == tutorial.Data.Player))
                    {
                        // Count system
                        if (tutorial.Data.Count != 0)
                            if (++tutorial.Counter < tutorial.Data.Count)
                                yield break;

                        CoreTask task = CoreTask.Wrap(tutorial.CreateTutorialPopup());
                        if (task.Prime())
                        {
                            yield return StartCoroutine(task);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reclaim for one side. Only the side gate applies; Count plays no part, so the popup is
        /// requested on the first matching call.
        /// </summary>
        public IEnumerator OnReclaimCardTutorialEvent(PlayerController playerController)
        {
            if (IsTutorialEncounter())
            {
                // Check dissmiss in case that tutorial has this flag, but event type is not the same
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                    EncounterTutorialEventType.OnReclaim)
                {
                    ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
                }

                if (ApplicationContextProxy.Encounter.CurrentTutorial != null)
                {
                    EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;
                    if (
                        (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnReclaim &&
                         tutorial.Data.Player && playerController.IsHumanPlayer())
                        || (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnReclaim &&
                            tutorial.Data.Opponent && !playerController.IsHumanPlayer())
                        || (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnReclaim &&
                            tutorial.Data.Opponent == tutorial.Data.Player))
                    {
                        CoreTask task = CoreTask.Wrap(tutorial.CreateTutorialPopup());
                        if (task.Prime())
                        {
                            yield return StartCoroutine(task);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reinforce. After the side gate, the reinforced card must pass the two-argument filter,
        /// so without CardIds only a support carrying the Aftermath component qualifies, and with
        /// CardIds only listed ids (or a single empty wildcard) do.
        /// </summary>
        public IEnumerator OnReinforcedCardTutorialEvent(PlayerController playerController, Card pCard)
        {
            if (IsTutorialEncounter())
            {
                // Check dissmiss in case that tutorial has this flag, but event type is not the same
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                    EncounterTutorialEventType.OnReinforce)
                {
                    ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
                }

                if (ApplicationContextProxy.Encounter.CurrentTutorial != null)
                {
                    EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;
                    if (
                        (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnReinforce &&
                         tutorial.Data.Player && playerController.IsHumanPlayer())
                        || (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnReinforce &&
                            tutorial.Data.Opponent && !playerController.IsHumanPlayer())
                        || (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnReinforce &&
                            tutorial.Data.Opponent == tutorial.Data.Player))
                    {
                        if (CardMatchTutorialFilter(pCard, tutorial.Data.CardIds))
                        {
                            CoreTask task = CoreTask.Wrap(tutorial.CreateTutorialPopup());
                            if (task.Prime())
                            {
                                yield return StartCoroutine(task);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Card cast; the private overload does the work with the OnCastCard trigger.
        /// </summary>
        public IEnumerator OnCastingCardTutorialEvent(Card card, PlayerController playerController)
        {
            return OnCastingCardTutorialEvent(card, playerController, EncounterTutorialEventType.OnCastCard);
        }
				/// <summary>
				/// Same card path keyed to OnPostCastCard.
				/// </summary>
				public IEnumerator OnPostCastingCardTutorialEvent(Card card, PlayerController playerController)
				{
						return OnCastingCardTutorialEvent(card, playerController, EncounterTutorialEventType.OnPostCastCard);
				}

        /// <summary>
        /// Same card path keyed to OnReadyCastCard.
        /// </summary>
        public IEnumerator OnReadyCastingCardTutorialEvent(Card card, PlayerController playerController) {
            return OnCastingCardTutorialEvent(card, playerController, EncounterTutorialEventType.OnReadyCastCard);
        }
				/// <summary>
				/// Mutation selection goes through the card path with its own trigger, so type,
				/// evergreen, id, Raid and Ascend rules all apply.
				/// </summary>
				public IEnumerator OnOnMutationSelectedTutorialEvent(Card pCard, PlayerController playerController)
				{
						return OnCastingCardTutorialEvent(pCard, playerController, EncounterTutorialEventType.OnMutationSelected);
				}
				/// <summary>
				/// Mutation prompt, likewise routed through the card path with its own trigger
				/// type.
				/// </summary>
				public IEnumerator OnOnPromptMutationOptionTutorialEvent(Card pCard, PlayerController playerController)
				{
						return OnCastingCardTutorialEvent(pCard, playerController, EncounterTutorialEventType.OnPromptMutationOption);
				}

				/// <summary>
				/// Shared card-event path behind the cast, mutation, evergreen, mulligan,
				/// resourceful and graveyard-stack wrappers: dismiss and trigger on eTutorialType,
				/// then the side gate, the card filter, and finally the Raid and Ascend conditions.
				/// </summary>
				private IEnumerator OnCastingCardTutorialEvent(Card card, PlayerController playerController, EncounterTutorialEventType eTutorialType)
				{
						if (IsTutorialEncounter())
						{
								// Check dissmiss in case that tutorial has this flag, but event type is not the same
								if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
										ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
										eTutorialType)
								{
										ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
								}

								if (ApplicationContextProxy.Encounter.CurrentTutorial != null)
								{
										EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;
										if (
												(tutorial.Data.EventTriggerType == eTutorialType &&
												 tutorial.Data.Player && playerController.IsHumanPlayer())
												|| (tutorial.Data.EventTriggerType == eTutorialType &&
														tutorial.Data.Opponent && !playerController.IsHumanPlayer())
												|| (tutorial.Data.EventTriggerType == eTutorialType &&
														tutorial.Data.Opponent == tutorial.Data.Player))
										{
												// CardType, Evergreen and CardIds come from the
												// tutorial data, and a non-zero Count becomes
												// ignoreEvergreen: Count 0 demands the evergreen
												// component, while Count 1 checks the card type
												// alone. Count is never used as a repeat counter on
												// this path.
												if (CardMatchTutorialFilter								(	card,
																																tutorial.Data.CardType,
																																tutorial.Data.Evergreen,
																																Convert.ToBoolean(tutorial.Data.Count),
																																tutorial.Data.CardIds))
												{
#region IN PLAY PARTICULAR CASES
														// bValid starts true and each enabled flag can only
														// turn it off, so a tutorial with both
														// RaidEffectCard and AscendEffectCard set needs the
														// card to satisfy both conditions.
														bool bValid = true;
														if (bValid && tutorial.Data.RaidEffectCard)
														{
																bValid = false;
																// Raid tutorials need the player's battlefield to be
																// raid-ready this turn and the card itself to be
																// raidable; either one missing blocks the popup.
																if (playerController.BattlefieldController.IsRaidReadyCurrentTurn() && card.IsRaidable())
																{
																		bValid = true;
																}
														}
														if (bValid && tutorial.Data.AscendEffectCard)
														{
																bValid = false;
																// Ascend tutorials need Ascend to be active for this
																// player's cards and the card to carry the Ascend
																// evergreen.
																if (playerController.CardController.IsAscendActive())
																{
																		List<EvergreenType> lValidEvergreen = new List<EvergreenType> { EvergreenType.Ascend };
																		if (card.ContainsAnyEvergreenType(lValidEvergreen, false))
																		{
																				bValid = true;
																		}
																}
														}
#endregion

														if (bValid)
														{
																CoreTask task = CoreTask.Wrap(tutorial.CreateTutorialPopup());
																if (task.Prime())
																{
																		yield return StartCoroutine(task);
																}
														}
												}
										}
								}
						}
				}

        /// <summary>
        /// Cards becoming ready. The trigger type is tested before the side gate, and the popup
        /// also needs this player to have a ready card of the tutorial's CardType. There is no
        /// counter.
        /// </summary>
        public IEnumerator OnCardIsReadyTutorialEvent(PlayerController playerController)
        {
            if (IsTutorialEncounter())
            {
                // Check dissmiss in case that tutorial has this flag, but event type is not the same
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                    EncounterTutorialEventType.OnCardReady)
                {
                    ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
                }

                if (ApplicationContextProxy.Encounter.CurrentTutorial != null)
                {
                    EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;
                    var tutorialData = tutorial.Data;
                    if (tutorialData.EventTriggerType ==
                        EncounterTutorialEventType.OnCardReady)
                    {
                        if (
                            (tutorialData.Player && playerController.IsHumanPlayer())
                            || (tutorialData.Opponent && !playerController.IsHumanPlayer())
                            || (tutorialData.Opponent == tutorialData.Player))
                        {
													bool bProceed = false;
													// GraveyardGem chooses where to look: ready-to-cast
													// cards of that category in the graveyard, otherwise
													// the general ready-to-cast check. The category is
													// derived from CardType through
													// FilterUtilities.GetCategoryFromType.
													if (tutorialData.GraveyardGem)
													{
															if (playerController.CardController.HasReadyToCastCardsOfTypeInGraveyard(FilterUtilities.GetCategoryFromType(tutorialData.CardType)))
															{
																bProceed = true;
															}
													}
													else
													{
															if (playerController.CardController.HasReadyToCastCardsOfType(FilterUtilities.GetCategoryFromType(tutorialData.CardType)))
															{
																	bProceed = true;
															}
													}
													if (bProceed)
                            {
                                CoreTask task = CoreTask.Wrap(tutorial.CreateTutorialPopup());
                                if (task.Prime())
                                {
                                    yield return StartCoroutine(task);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Match completed. After the side gate, a tutorial listing CardIds needs at least one
        /// support in the match results whose card is on that list; without CardIds any match
        /// counts. The counter is applied only after that test passes, so non-qualifying matches
        /// are not counted.
        /// </summary>
        public IEnumerator OnMatchIsCompletedTutorialEvent(PlayerController playerController, List<MatchResult> lMatchResults)
        {
            if (IsTutorialEncounter())
            {
                // Check dissmiss in case that tutorial has this flag, but event type is not the same
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                    EncounterTutorialEventType.OnMatch)
                {
                    ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
                }

                if (ApplicationContextProxy.Encounter.CurrentTutorial != null)
                {
                    EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;

                    bool bIsOnMatch = tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnMatch;
                    if ((bIsOnMatch &&
                         tutorial.Data.Player && playerController.IsHumanPlayer())
                        || (bIsOnMatch &&
                            tutorial.Data.Opponent && !playerController.IsHumanPlayer())
                        || (bIsOnMatch &&
                            tutorial.Data.Opponent == tutorial.Data.Player))
                    {
                        // Filtering by card specific
                        bool bSatisfyCondition = true;
                        if (tutorial.Data.CardIds != null && tutorial.Data.CardIds.Count > 0)
                        {
                            // If has satisfy card
                            bool bSatisfy = false;
                            // Scans every support result of every match result and leaves both
                            // loops at the first hit. An empty lMatchResults leaves bSatisfy false
                            // and blocks the popup. Because CardIds is non-empty here, the
                            // two-argument filter only does the id test or the single-empty-id
                            // wildcard.
                            foreach (var matchResult in lMatchResults)
                            {
                                foreach (var supportResult in matchResult.SupportResults)
                                {
                                    Card card = supportResult.Support.Card;
                                    if (CardMatchTutorialFilter(card, tutorial.Data.CardIds))
                                    {
                                        bSatisfy = true;
                                        break;
                                    }
                                }
                                if (bSatisfy)
                                    break;
                            }
                            if (bSatisfy)
                                bSatisfyCondition = true;
                            else
                                bSatisfyCondition = false;
                        }

                        if (bSatisfyCondition)
                        {
                            // Count system
                            if (tutorial.Data.Count != 0)
                                if (++tutorial.Counter < tutorial.Data.Count)
                                    yield break;

                            CoreTask task = CoreTask.Wrap(tutorial.CreateTutorialPopup());
                            if (task.Prime())
                            {
                                yield return StartCoroutine(task);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Spell targeting. The Player flags are reused as the expected value of HasValidTarget
        /// rather than as a side, and no player controller takes part.
        /// </summary>
        public IEnumerator OnCheckSpellTargetTutorialEvent(Card card)
        {
            if (IsTutorialEncounter())
            {
                // Check dissmiss in case that tutorial has this flag, but event type is not the same
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                    EncounterTutorialEventType.OnSpellTarget)
                {
                    EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;
                    // Without DismissMoreInfo any targeting check completes the tutorial; with it,
                    // only a check whose HasValidTarget equals DismissTriggerInfo.Player does, so
                    // DismissTriggerInfo.Player false dismisses only when the spell has no valid
                    // target.
                    if (!tutorial.Data.DismissMoreInfo ||
                        (tutorial.Data.DismissMoreInfo &&
                        card.Castable.HasValidTarget == tutorial.Data.DismissTriggerInfo.Player))
                    {
                        ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
                    }
                }

                if (ApplicationContextProxy.Encounter.CurrentTutorial != null)
                {
                    EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;
                    // Triggers when HasValidTarget matches Data.Player, so a tutorial with Player
                    // false pops up for a card that has no valid target.
                    if (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnSpellTarget &&
                        card.Castable.HasValidTarget == tutorial.Data.Player)
                    {
                        CoreTask task = CoreTask.Wrap(tutorial.CreateTutorialPopup());
                        if (task.Prime())
                        {
                            yield return StartCoroutine(task);
                        }
                    }
                }
            }
        }

        // Activating a planeswalker ability
        public IEnumerator OnPlaneswalkerAbilityClickedTutorialEvent(PlayerController playerController, int index)
        {
            // Planeswalker ability click with the clicked ability index. Count and
            // DismissTriggerInfo.Count hold the ability index to watch, not a repeat count.
            if (IsTutorialEncounter())
            {
                // Check dissmiss in case that tutorial has this flag, but event type is not the same
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                    EncounterTutorialEventType.OnPlaneswalkerAbilityClicked)
                {
                    EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;
                    // With DismissMoreInfo the dismissal is tied to one index:
                    // DismissTriggerInfo.Count 1 completes on a click of ability 1 and ignores
                    // clicks on every other ability.
                    if (!tutorial.Data.DismissMoreInfo ||
                        (tutorial.Data.DismissMoreInfo &&
                        index == tutorial.Data.DismissTriggerInfo.Count))
                    {
                        ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
                    }
                }

                if (ApplicationContextProxy.Encounter.CurrentTutorial != null)
                {
                    EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;
                    // There is no equal-flags case here: the human's click needs Player set, the
                    // other side's click needs Opponent set, and the index must equal Count, so a
                    // tutorial with both flags clear never fires.
                    if ((tutorial.Data.EventTriggerType ==
                         EncounterTutorialEventType.OnPlaneswalkerAbilityClicked &&
                         playerController.IsHumanPlayer() &&
                         tutorial.Data.Player &&
                         index == tutorial.Data.Count) ||
                        (tutorial.Data.EventTriggerType ==
                         EncounterTutorialEventType.OnPlaneswalkerAbilityClicked &&
                         !playerController.IsHumanPlayer() &&
                         tutorial.Data.Opponent &&
                         index == tutorial.Data.Count))
                    {
                        CoreTask task =
                            CoreTask.Wrap(ApplicationContextProxy.Encounter.CurrentTutorial.CreateTutorialPopup());
                        if (task.Prime())
                        {
                            yield return StartCoroutine(task);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turn start for one side, with side gate and counter, followed by a fixed delay before
        /// the popup.
        /// </summary>
        public IEnumerator OnBeginTurnTutorialEvent(PlayerController playerController)
        {
            if (IsTutorialEncounter())
            {
                // Check dissmiss in case that tutorial has this flag, but event type is not the same
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                    EncounterTutorialEventType.OnBeginTurn)
                {
                    ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
                }

                if (ApplicationContextProxy.Encounter.CurrentTutorial != null)
                {
                    EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;
                    if (
                        (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnBeginTurn &&
                         tutorial.Data.Player && playerController.IsHumanPlayer())
                        || (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnBeginTurn &&
                            tutorial.Data.Opponent && !playerController.IsHumanPlayer())
                        || (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnBeginTurn &&
                            tutorial.Data.Opponent == tutorial.Data.Player))
                    {
                        // Count system
                        if (tutorial.Data.Count != 0)
                            if (++tutorial.Counter < tutorial.Data.Count)
                                yield break;

                        // Hardcoded... Yes!
                        // Sometimes interfaces don't appear
                        yield return new WaitForSeconds(1.15f);
                        // ExtraBoolValue moves the last card in hand to slot 0 when the hand holds
                        // at least two cards; with 4 cards, the card at index 3 goes to slot 0.
                        // The swap coroutine is started but not waited for, so it runs alongside
                        // the popup.
                        if (tutorial.Data.ExtraBoolValue)
                        {
                            List<Card> lCards = playerController.Player.Hand.GetCards();
                            if (lCards.Count > 1)
                            {
                                StartCoroutine(playerController.CardController.DoSwapCardSlots(lCards[lCards.Count - 1].Id, 0));
                            }
                        }
                        CoreTask task = CoreTask.Wrap(tutorial.CreateTutorialPopup());
                        if (task.Prime())
                        {
                            yield return StartCoroutine(task);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Health threshold with no dismiss step. The flags pair crosswise: Opponent with a human
        /// playerController, Player with a non-human one, and the health compared is always that of
        /// nextController. With both flags clear it never fires.
        /// </summary>
        public IEnumerator OnNextPlaneswalkerHPCheckTutorialEvent(PlayerController playerController, PlayerController nextController)
        {
            if (IsTutorialEncounter())
            {
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null)
                {
                    EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;
                    if (
                        (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnHPLimit &&
                         tutorial.Data.Opponent && playerController.IsHumanPlayer())
                        || (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnHPLimit &&
                            tutorial.Data.Player && !playerController.IsHumanPlayer()))
                    {
                        // Count is a health limit here: with Count 10, a next health of 10 or less
                        // triggers after the delay, 11 does not.
                        if (nextController.Player.Health <= tutorial.Data.Count)
                        {
                            // Hardcoded... Yes!
                            // Sometimes interfaces don't appear
                            yield return new WaitForSeconds(1.15f);
                            CoreTask task = CoreTask.Wrap(tutorial.CreateTutorialPopup());
                            if (task.Prime())
                            {
                                yield return StartCoroutine(task);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Skipped entirely unless HasUnlockedAbilities returns true. Count and
        /// DismissTriggerInfo.Count name the ability index handed to AbilityIsUnlocked.
        /// </summary>
        public IEnumerator OnPlaneswalkerAbilityReadyTutorialEvent(PlayerController playerController,
                                                                   PlaneswalkerAbilityController
                                                                       planeswalkerAbilityController)
        {
            if (IsTutorialEncounter() && planeswalkerAbilityController.HasUnlockedAbilities())
            {
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                    EncounterTutorialEventType.OnPlaneswalkerAbilityReady)
                {
                    EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;
                    // Without DismissMoreInfo any call completes the tutorial; with it, completion
                    // waits until the ability at DismissTriggerInfo.Count reports unlocked.
                    if (!tutorial.Data.DismissMoreInfo ||
                        (tutorial.Data.DismissMoreInfo &&
                        planeswalkerAbilityController.AbilityIsUnlocked(tutorial.Data.DismissTriggerInfo.Count)))
                    {
                        ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
                    }
                }

                if (ApplicationContextProxy.Encounter.CurrentTutorial != null)
                {
                    EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;
                    // The human side needs Player and the other side needs Opponent, with no
                    // equal-flags case, and the ability at Count must be unlocked before the
                    // delayed popup.
                    if ((tutorial.Data.EventTriggerType ==
                         EncounterTutorialEventType.OnPlaneswalkerAbilityReady &&
                         playerController.IsHumanPlayer() &&
                         tutorial.Data.Player &&
                         planeswalkerAbilityController.AbilityIsUnlocked(tutorial.Data.Count)) ||
                        (tutorial.Data.EventTriggerType ==
                         EncounterTutorialEventType.OnPlaneswalkerAbilityReady &&
                         !playerController.IsHumanPlayer() &&
                         tutorial.Data.Opponent &&
                          planeswalkerAbilityController.AbilityIsUnlocked(tutorial.Data.Count)))
                    {
                        // Hardcoded... Yes!
                        // Sometimes interfaces don't appear
                        yield return new WaitForSeconds(1.15f);
                        CoreTask task =
                            CoreTask.Wrap(ApplicationContextProxy.Encounter.CurrentTutorial.CreateTutorialPopup());
                        if (task.Prime())
                        {
                            yield return StartCoroutine(task);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hand shown. Dismissal here runs CompleteCurrentPopup, and waits for it, instead of
        /// CompleteEvent, and only once the current tutorial's popup has been shown.
        /// </summary>
        public IEnumerator OnShowingHandTutorialEvent(bool playerHand)
        {
            if (IsTutorialEncounter())
            {
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.ShownPopup &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                    EncounterTutorialEventType.OnShowHand)
                {
                    EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;
                    // Without DismissMoreInfo any shown hand dismisses; with it,
                    // DismissTriggerInfo.Player matches the player's own hand and
                    // DismissTriggerInfo.Opponent the other hand.
                    if (!tutorial.Data.DismissMoreInfo ||
                        (tutorial.Data.DismissMoreInfo && tutorial.Data.DismissTriggerInfo.Player && playerHand) ||
                        (tutorial.Data.DismissMoreInfo && tutorial.Data.DismissTriggerInfo.Opponent && !playerHand))
                    {
                        CoreTask task =
                            CoreTask.Wrap(ApplicationContextProxy.Encounter.CurrentTutorial.CompleteCurrentPopup());
                        if (task.Prime())
                        {
                            yield return StartCoroutine(task);
                        }
                    }
                }

                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.EventTriggerType ==
                    EncounterTutorialEventType.OnShowHand)
                {
                    // Player selects the player's own hand and Opponent the other one; with both
                    // flags clear nothing is shown, because there is no equal-flags case.
                    if (ApplicationContextProxy.Encounter.CurrentTutorial.Data.Player && playerHand ||
                        (ApplicationContextProxy.Encounter.CurrentTutorial.Data.Opponent && !playerHand))
                    {
                        CoreTask task =
                            CoreTask.Wrap(ApplicationContextProxy.Encounter.CurrentTutorial.CreateTutorialPopup());
                        if (task.Prime())
                        {
                            yield return StartCoroutine(task);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hand closed: no side or card conditions, just dismiss and trigger on OnCloseHand.
        /// </summary>
        public IEnumerator OnClosingHandTutorialEvent(bool playerHand)
        {
            if (IsTutorialEncounter())
            {
                // Check dissmiss in case that tutorial has this flag, but event type is not the same
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                    EncounterTutorialEventType.OnCloseHand)
                {
                    ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
                }

                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.EventTriggerType ==
                    EncounterTutorialEventType.OnCloseHand)
                {
                    CoreTask task =
                        CoreTask.Wrap(ApplicationContextProxy.Encounter.CurrentTutorial.CreateTutorialPopup());
                    if (task.Prime())
                    {
                        yield return StartCoroutine(task);
                    }
                }
            }
        }

        /// <summary>
        /// Card moved by drag. Count and DismissTriggerInfo.Count hold the target slot, and the
        /// Opponent flags are passed to the card filter as ignoreEvergreen rather than used as a
        /// side.
        /// </summary>
        public IEnumerator OnCardDroppedTutorialEvent(Card card, int newIndex)
        {
            if (IsTutorialEncounter())
            {
                // Check dissmiss in case that tutorial has this flag, but event type is not the same
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                    EncounterTutorialEventType.OnReorderCardDrop)
                {
                    EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;
                    // With DismissMoreInfo the drop must land on DismissTriggerInfo.Count and the
                    // card must pass a filter built from DismissTriggerInfo's type and evergreen,
                    // while CardIds still come from the main tutorial data.
                    if (!tutorial.Data.DismissMoreInfo ||
                        (tutorial.Data.DismissMoreInfo &&
                        tutorial.Data.DismissTriggerInfo.Count == newIndex &&
                        CardMatchTutorialFilter(card,
                                                tutorial.Data.DismissTriggerInfo.CardType,
                                                tutorial.Data.DismissTriggerInfo.Evergreen,
                                                tutorial.Data.DismissTriggerInfo.Opponent,
                                                tutorial.Data.CardIds)))
                    {
                        ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
                    }
                }

                if (ApplicationContextProxy.Encounter.CurrentTutorial != null)
                {
                    EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;
                    // The trigger needs the drop index to equal Count and the card to pass the
                    // filter; Count 0 fires only for a drop into slot 0. There is no side gate.
                    if (
                        (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnReorderCardDrop &&
                         tutorial.Data.Count == newIndex &&
                         CardMatchTutorialFilter(card,
                                                 tutorial.Data.CardType,
                                                 tutorial.Data.Evergreen,
                                                 tutorial.Data.Opponent,
                                                 tutorial.Data.CardIds)))
                    {
                        CoreTask task =
                            CoreTask.Wrap(ApplicationContextProxy.Encounter.CurrentTutorial.CreateTutorialPopup());
                        if (task.Prime())
                        {
                            yield return StartCoroutine(task);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Planeswalker info opened. Sides are decided by comparing the clicked player with the
        /// human player object, not by a controller, so equal references count as the player's
        /// side.
        /// </summary>
        public IEnumerator OnPlaneswalkerInfoClickedTutorialEvent(Player planeswalkerPlayer, Player humanPlayer)
        {
            if (IsTutorialEncounter())
            {
                // Check dissmiss in case that tutorial has this flag, but event type is not the same
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                    EncounterTutorialEventType.OnPlaneswalkerInfoClicked)
                {
                    ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
                }

                if (ApplicationContextProxy.Encounter.CurrentTutorial != null)
                {
                    EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;
                    if (
                        (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnPlaneswalkerInfoClicked &&
                         tutorial.Data.Player && planeswalkerPlayer == humanPlayer)
                        || (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnPlaneswalkerInfoClicked &&
                            tutorial.Data.Opponent && planeswalkerPlayer != humanPlayer)
                        || (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnPlaneswalkerInfoClicked &&
                            tutorial.Data.Opponent == tutorial.Data.Player))
                    {
                        CoreTask task =
                            CoreTask.Wrap(ApplicationContextProxy.Encounter.CurrentTutorial.CreateTutorialPopup());
                        if (task.Prime())
                        {
                            yield return StartCoroutine(task);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// VS screen. showEndResult picks between the start-of-encounter and end-of-encounter
        /// trigger types, for both the dismiss and the trigger step.
        /// </summary>
        public IEnumerator OnVSScreenTutorialEvent(bool showEndResult, bool winner)
        {
            if (IsTutorialEncounter())
            {
                // Check dissmiss in case that tutorial has this flag, but event type is not the same
                if ((ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                     ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                     EncounterTutorialEventType.OnShowVSScreenStartEncounter && !showEndResult) ||
                    (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                     ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                     EncounterTutorialEventType.OnShowVSScreenEndEncounter && showEndResult))
                {
                    ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
                }

                // The start screen triggers regardless of side; the end screen also needs Player
                // set when winner is true, or Opponent set when it is false, so an end-screen
                // tutorial with both flags clear never fires.
                if ((ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                     ApplicationContextProxy.Encounter.CurrentTutorial.Data.EventTriggerType ==
                     EncounterTutorialEventType.OnShowVSScreenStartEncounter && !showEndResult) ||
                    (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                     ApplicationContextProxy.Encounter.CurrentTutorial.Data.EventTriggerType ==
                     EncounterTutorialEventType.OnShowVSScreenEndEncounter && showEndResult &&
                     ((winner &&
                       ApplicationContextProxy.Encounter.CurrentTutorial.Data.Player) ||
                      (!winner &&
                       ApplicationContextProxy.Encounter.CurrentTutorial.Data.Opponent))))
                {
                    CoreTask task =
                        CoreTask.Wrap(ApplicationContextProxy.Encounter.CurrentTutorial.CreateTutorialPopup());
                    if (task.Prime())
                    {
                        yield return StartCoroutine(task);
                    }
                }
            }
        }

        /// <summary>
        /// Objectives and rewards finished: plain dismiss and trigger on OnObjectivesRewardsDone.
        /// </summary>
        public IEnumerator OnObjectivesRewardsCompletedTutorialEvent()
        {
            if (IsTutorialEncounter())
            {
                // Check dissmiss in case that tutorial has this flag, but event type is not the same
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                    EncounterTutorialEventType.OnObjectivesRewardsDone)
                {
                    ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
                }

                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.EventTriggerType ==
                    EncounterTutorialEventType.OnObjectivesRewardsDone)
                {
                    CoreTask task =
                        CoreTask.Wrap(ApplicationContextProxy.Encounter.CurrentTutorial.CreateTutorialPopup());
                    if (task.Prime())
                    {
                        yield return StartCoroutine(task);
                    }
                }
            }
        }

        /// <summary>
        /// Level-up gained. Completing a tutorial dismissed by this event also asks a
        /// ResultController in the scene, if one exists, to run its tutorial result animation.
        /// </summary>
        public IEnumerator OnGainLevelUpTutorialEvent()
        {
            if (IsTutorialEncounter())
            {
                // Check dissmiss in case that tutorial has this flag, but event type is not the same
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                    EncounterTutorialEventType.OnLevelUpGained)
                {
                    ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
                    
                    // Call to TutorialResultScreen if available
                    ResultController resultController = FindObjectOfType<ResultController>();
                    // FindObjectOfType returns an active ResultController from the loaded scenes;
                    // without one the animation step is simply skipped.
                    if (resultController != null)
                    {
                        resultController.ResultView.DoAnimateTutorialResult();
                    }
                }

                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.EventTriggerType ==
                    EncounterTutorialEventType.OnLevelUpGained)
                {
                    CoreTask task =
                        CoreTask.Wrap(ApplicationContextProxy.Encounter.CurrentTutorial.CreateTutorialPopup());
                    if (task.Prime())
                    {
                        yield return StartCoroutine(task);
                    }
                }
            }
        }

        /// <summary>
        /// Auto-cast toggle. Player flags hold the expected AutoCastEnabled value rather than a
        /// side: a tutorial with Player true fires when the card's AutoCastEnabled is true, and
        /// Player false fires when it is false.
        /// </summary>
        public IEnumerator OnCardEnableTutorialEvent(Card card)
        {
            if (IsTutorialEncounter())
            {
                // Check dissmiss in case that tutorial has this flag, but event type is not the same
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                    EncounterTutorialEventType.OnCardEnabled)
                {
                    EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;
                    // With DismissMoreInfo, completion needs AutoCastEnabled to equal
                    // DismissTriggerInfo.Player.
                    if (!tutorial.Data.DismissMoreInfo ||
                        (tutorial.Data.DismissMoreInfo &&
                        card.Castable.AutoCastEnabled == tutorial.Data.DismissTriggerInfo.Player))
                    {
                        ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
                    }
                }

                if (ApplicationContextProxy.Encounter.CurrentTutorial != null)
                {
                    EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;
                    if (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnCardEnabled &&
                        card.Castable.AutoCastEnabled == tutorial.Data.Player)
                    {
                        CoreTask task = CoreTask.Wrap(tutorial.CreateTutorialPopup());
                        if (task.Prime())
                        {
                            yield return StartCoroutine(task);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Awaken. Dismissal needs the current popup to have been shown; the trigger needs an
        /// Awaken card ready to cast, which is moved to slot 0 before the popup.
        /// </summary>
        public IEnumerator OnCardAwakenTutorialEvent(PlayerController playerController)
        {
            if (IsTutorialEncounter())
            {
                // Check dissmiss in case that tutorial has this flag, but event type is not the same
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.ShownPopup &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                    EncounterTutorialEventType.OnAwaken)
                {
                    ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
                }

                if (ApplicationContextProxy.Encounter.CurrentTutorial != null)
                {
                    EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;
                    // Looked up before the side gate, so the query runs even when the tutorial
                    // does not match.
                    Card cardAwaken = playerController.CardController.HasAwakenReadyToCast();
                    if (
                        (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnAwaken &&
                         tutorial.Data.Player && playerController.IsHumanPlayer())
                        || (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnAwaken &&
                            tutorial.Data.Opponent && !playerController.IsHumanPlayer())
                        || (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnAwaken &&
                            tutorial.Data.Opponent == tutorial.Data.Player))
                    {
                        if (cardAwaken != null)
                        {
                            // The swap is started and not waited for, so the popup begins while
                            // the card is still being moved.
                            StartCoroutine(playerController.CardController.DoSwapCardSlots(cardAwaken.Id, 0));
                            CoreTask task = CoreTask.Wrap(tutorial.CreateTutorialPopup());
                            if (task.Prime())
                            {
                                yield return StartCoroutine(task);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tutorial event for a creature attack
        /// </summary>
        /// <param name="attackingCreature"></param>
        /// <param name="defendingCreature">Null if attacking player</param>
        public IEnumerator OnCreatureAttackTutorialEvent(Card attackingCreature, Card defendingCreature)
        {
            // Attack; a null defendingCreature means the attack targets a player. The tutorial's
            // CardType selects the target kind, Planeswalker for player attacks and Creature for
            // creature fights, while the attacker is always filtered as a creature with a non-zero
            // Count turned into ignoreEvergreen.
            if (IsTutorialEncounter())
            {
                // Check dissmiss in case that tutorial has this flag, but event type is not the same
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                    EncounterTutorialEventType.OnCreatureAttack)
                {
                    EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;
                    // With DismissMoreInfo the same attacker and target tests are made against
                    // DismissTriggerInfo's evergreen, count and card type, while CardIds come from
                    // the main tutorial data.
                    if (!tutorial.Data.DismissMoreInfo ||
                        (tutorial.Data.DismissMoreInfo && CardMatchTutorialFilter(attackingCreature,
                                                                                  CardType.Creature,
                                                                                  tutorial.Data.DismissTriggerInfo
                                                                                      .Evergreen,
                                                                                  Convert.ToBoolean(tutorial.Data
                                                                                      .DismissTriggerInfo.Count),
                                                                                  tutorial.Data.CardIds) && ((
                                                                                                                 defendingCreature ==
                                                                                                                 null &&
                                                                                                                 tutorial
                                                                                                                     .Data
                                                                                                                     .DismissTriggerInfo
                                                                                                                     .CardType ==
                                                                                                                 CardType
                                                                                                                     .Planeswalker) ||
                                                                                                             (defendingCreature !=
                                                                                                              null &&
                                                                                                              tutorial
                                                                                                                  .Data
                                                                                                                  .DismissTriggerInfo
                                                                                                                  .CardType ==
                                                                                                              CardType.Creature))))
                    {
                        tutorial.CompleteEvent();
                    }
                }

                if (ApplicationContextProxy.Encounter.CurrentTutorial != null)
                {
                    EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;
                    if (tutorial.Data.EventTriggerType == EncounterTutorialEventType.OnCreatureAttack &&
                        CardMatchTutorialFilter(attackingCreature,
                                                CardType.Creature,
                                                tutorial.Data.Evergreen,
                                                Convert.ToBoolean(tutorial.Data.Count),
                                                tutorial.Data.CardIds))
                    {
                        // Any other CardType never fires; Spell, for instance, matches neither
                        // case.
                        if ((defendingCreature == null && tutorial.Data.CardType == CardType.Planeswalker) ||
                            (defendingCreature != null && tutorial.Data.CardType == CardType.Creature))
                        {
                            CoreTask task = CoreTask.Wrap(tutorial.CreateTutorialPopup());
                            if (task.Prime())
                            {
                                yield return StartCoroutine(task);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Explore action: standard dismiss, side gate and counter on OnExploreGem.
        /// </summary>
        public IEnumerator OnExploreAction(PlayerController playerController, bool bExplored)
        {
            if (IsTutorialEncounter())
            {
                // Tutorial trigger Event Type
                EncounterTutorialEventType eTriggerType = EncounterTutorialEventType.OnExploreGem;
                // Check dissmiss in case that tutorial has this flag, but event type is not the same
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                    eTriggerType)
                {
                    ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
                }

                if (ApplicationContextProxy.Encounter.CurrentTutorial != null)
                {
                    EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;
                    if (
                        (tutorial.Data.EventTriggerType == eTriggerType &&
                         tutorial.Data.Player && playerController.IsHumanPlayer())
                        || (tutorial.Data.EventTriggerType == eTriggerType &&
                            tutorial.Data.Opponent && !playerController.IsHumanPlayer())
                        || (tutorial.Data.EventTriggerType == eTriggerType &&
                            tutorial.Data.Opponent == tutorial.Data.Player))
                    {
                        // Count system
                        if (tutorial.Data.Count != 0)
                            if (++tutorial.Counter < tutorial.Data.Count)
                                yield break;

                        CoreTask task = CoreTask.Wrap(tutorial.CreateTutorialPopup());
                        if (task.Prime())
                        {
                            yield return StartCoroutine(task);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Planeswalker state change: standard dismiss, side gate and counter on
        /// OnPlaneswalkerGainState.
        /// </summary>
        public IEnumerator OnPlaneswalkerGainState(PlayerController playerController, PlaneswalkerState eState)
        {
            if (IsTutorialEncounter())
            {
                // Tutorial trigger Event Type
                EncounterTutorialEventType eTriggerType = EncounterTutorialEventType.OnPlaneswalkerGainState;
                // Check dissmiss in case that tutorial has this flag, but event type is not the same
                if (ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                    ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType ==
                    eTriggerType)
                {
                    ApplicationContextProxy.Encounter.CurrentTutorial.CompleteEvent();
                }

                if (ApplicationContextProxy.Encounter.CurrentTutorial != null)
                {
                    EncounterTutorialEvent tutorial = ApplicationContextProxy.Encounter.CurrentTutorial;
                    if (
                        (tutorial.Data.EventTriggerType == eTriggerType &&
                         tutorial.Data.Player && playerController.IsHumanPlayer())
                        || (tutorial.Data.EventTriggerType == eTriggerType &&
                            tutorial.Data.Opponent && !playerController.IsHumanPlayer())
                        || (tutorial.Data.EventTriggerType == eTriggerType &&
                            tutorial.Data.Opponent == tutorial.Data.Player))
                    {
                        // Count system
                        if (tutorial.Data.Count != 0)
                            if (++tutorial.Counter < tutorial.Data.Count)
                                yield break;

                        CoreTask task = CoreTask.Wrap(tutorial.CreateTutorialPopup());
                        if (task.Prime())
                        {
                            yield return StartCoroutine(task);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gaining an evergreen goes through the card path with trigger OnCardGainEvergreen, so
        /// type, evergreen, id, Raid and Ascend rules all apply.
        /// </summary>
        public IEnumerator OnCardGainEvergreen(Card card, PlayerController playerController)
        {
            return OnCastingCardTutorialEvent(card, playerController, EncounterTutorialEventType.OnCardGainEvergreen);
        }

        /// <summary>
        /// Dismiss-only path. If the current tutorial is dismissed by this trigger,
        /// CompleteCurrentPopup runs and is waited on; these events never start a popup of their
        /// own.
        /// </summary>
        private IEnumerator OnGenericCardEvent(Card pCard, EncounterTutorialEventType eDismissTriggerType)
        {
            if (IsTutorialEncounter() && ApplicationContextProxy.Encounter.CurrentTutorial != null &&
                ApplicationContextProxy.Encounter.CurrentTutorial.Data.DismissTriggerType == eDismissTriggerType)
            {
                CoreTask task =
                    CoreTask.Wrap(ApplicationContextProxy.Encounter.CurrentTutorial.CompleteCurrentPopup());
                if (task.Prime())
                {
                    yield return StartCoroutine(task);
                }
            }
        }

        /// <summary>
        /// Dismiss-only wrapper for the card detail trigger.
        /// </summary>
        public IEnumerator OnShowCardDetail(Card pCard)
        {
            return OnGenericCardEvent(pCard, EncounterTutorialEventType.OnShowCardDetail);
        }

        /// <summary>
        /// Dismiss-only wrapper for selecting a card ability.
        /// </summary>
        public IEnumerator OnSelectCardAbility(Card pCard)
        {
            return OnGenericCardEvent(pCard, EncounterTutorialEventType.OnSelectCardAbility);
        }

        /// <summary>
        /// Dismiss-only wrapper for activating a card ability.
        /// </summary>
        public IEnumerator OnActivateCardAbility(Card pCard)
        {
            return OnGenericCardEvent(pCard, EncounterTutorialEventType.OnActivateCardAbility);
        }

				/// <summary>
				/// Dismiss-only wrapper for the post-activation trigger.
				/// </summary>
				public IEnumerator OnPostActivateCardAbility(Card pCard)
				{
						return OnGenericCardEvent(pCard, EncounterTutorialEventType.OnPostActivateCardAbility);
				}

        /// <summary>
        /// Mulligan goes through the card path, so its card filter and side gate apply.
        /// </summary>
        public IEnumerator OnMulligan(Card pCard,
                                      PlayerController pPlayerController)
        {
            return OnCastingCardTutorialEvent(pCard, pPlayerController, EncounterTutorialEventType.OnMulligan);
        }

        /// <summary>
        /// Resourceful goes through the card path with its own trigger.
        /// </summary>
        public IEnumerator OnResourceful(Card pCard, PlayerController pPlayerController)
        {
            return OnCastingCardTutorialEvent(pCard, pPlayerController, EncounterTutorialEventType.OnResourceful);
        }

        /// <summary>
        /// Showing the graveyard stack goes through the card path with its own trigger.
        /// </summary>
        public IEnumerator OnShowGraveyardCardStack(Card pCard, PlayerController pPlayerController)
        {
            return OnCastingCardTutorialEvent(pCard, pPlayerController, EncounterTutorialEventType.OnShowGraveyardCardStack);
        }
        #endregion


        /// <summary>
        /// Marks named profile tutorials. Each entry equal to the string form of
        /// Tutorials.NissaTrials or Tutorials.BFZUnlocked sets the matching profile flag and
        /// ModifiedTutorial to completed; other names are ignored and duplicates just repeat the
        /// same assignment. Passing completed false clears both flags for the named entries.
        /// </summary>
        public void CompleteTutorials(List<string> tutorialsToComplete, bool completed = true)
        {
            for (int i = 0; i < tutorialsToComplete.Count; i++)
            {
                if (tutorialsToComplete[i] == Tutorials.NissaTrials.ToString())
                {
                    ApplicationContextProxy.UserProfile.Tutorials.CompletedNissaTrials = completed;
                    ApplicationContextProxy.UserProfile.ModifiedTutorial = completed;
                }
                if (tutorialsToComplete[i] == Tutorials.BFZUnlocked.ToString())
                {
                    ApplicationContextProxy.UserProfile.Tutorials.UnlockedBFZ = completed;
                    ApplicationContextProxy.UserProfile.ModifiedTutorial = completed;
                }
            }
        }

        #region CONTEXTUAL TUTORIAL POPUPS

        /// <summary>
        /// Popup type indices handed to the popup factory through ContextualTutorialParams for the
        /// loop-prevention and card visual aid pages.
        /// </summary>
        private const int LoopPreventionSystemTutorialIndex = 64;
        private const int CardVisualAidTutorialIndex = 66;
        /// <summary>
        /// Creates one contextual popup from the scene's TutorialPopupFactory and holds the
        /// coroutine until the player approves it. Nothing is created while a popup is already up,
        /// when no factory is found, or when the factory returns null.
        /// </summary>
        private IEnumerator CreateContextualTutorialPopup(int popupIndex, string titleKey, string textKey)
        {
            

            if (_contextualPopup == null)
            {
                TutorialPopupFactory _popupFactory = GameObject.FindObjectOfType(typeof(TutorialPopupFactory)) as TutorialPopupFactory;
                if (_popupFactory != null)
                {
                    _contextualPopup = _popupFactory.CreateTutorialPopup(popupIndex);
                }

                if (_contextualPopup != null)
                {
                    _currentlyShowingPopup = true;

                    // Title and text are passed as keys, and the approval listener registered here
                    // is what ends the wait loop below.
                    UGUITutorialPopupGenericView popupView = _contextualPopup.GetComponentInChildren<UGUITutorialPopupGenericView>();
                    if (popupView != null)
                    {
                        popupView.SetTitle(titleKey, null);
                        popupView.SetText(textKey, null);
                        popupView.HasApprovalPopup = true;
                        popupView.Completed.AddListener(OnContextualTutorialApproval);

                        _completedShowingContextualPopup = false;
                        // Polls once per frame; OnContextualTutorialApproval sets the flag, so the
                        // coroutine resumes on a frame after approval.
                        while (!_completedShowingContextualPopup)
                        {
                            yield return null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Listener for the popup's Completed event: destroys the popup object, clears the
        /// reference so another popup can be created, and releases both flags.
        /// </summary>
        private void OnContextualTutorialApproval()
        {
            if (_contextualPopup != null)
            {
                Destroy(_contextualPopup);
                _contextualPopup = null;
            }
            _completedShowingContextualPopup = true;
            _currentlyShowingPopup = false;
        }

        /// <summary>
        /// Each contextual wrapper passes its ContextualTutorials value, a popup index and
        /// title/text keys to the four-argument GenericContextualTuto, which wraps them in a single
        /// ContextualTutorialParams.
        /// </summary>
        public IEnumerator OnBerserkerAttackContextualTutorial()
        {
            return GenericContextualTuto(ContextualTutorials.BerserkerAttackTutorial,
                                         10,
                                         "Tuto_Creatures_TooMany1_Title",
                                         "Tuto_Creatures_TooMany1_Text");
        }

        /// <summary>
        /// Defender wrapper, same single-page path.
        /// </summary>
        public IEnumerator OnDefenderDefendContextualTutorial()
        {
            return GenericContextualTuto(ContextualTutorials.DefenderTutorial,
                                         11,
                                         "Tuto_Creatures_Defend_Title",
                                         "Tuto_Creatures_Defend_Text");
        }

        /// <summary>
        /// Meld wrapper, same single-page path.
        /// </summary>
        public IEnumerator OnMeldContextualTutorial()
        {
            return GenericContextualTuto(ContextualTutorials.MeldTutorial,
                                         54,
                                         "Tuto_Meld_Title",
                                         "Tuto_Meld_Text");
        }

        /// <summary>
        /// Shares popup index 27 with OnSupportOwnershipContexturalTutorial and differs only in
        /// type and text keys.
        /// </summary>
        public IEnumerator OnSupportMatchContextualTutorial()
        {
            return GenericContextualTuto(ContextualTutorials.SupportGemMatched,
                                         27,
                                         "Tuto_Support_Matched_Title",
                                         "Tuto_Support_Matched_Text");
        }


        /// <summary>
        /// Support ownership wrapper, same single-page path on index 27.
        /// </summary>
        public IEnumerator OnSupportOwnershipContexturalTutorial()
        {
            return GenericContextualTuto(ContextualTutorials.SupportOwnershipTutorial,
                                         27,
                                         "Tuto_Support_OnBoard_Title",
                                         "Tuto_Support_OnBoard_Text");
        }

        /// <summary>
        /// Auto-cast-off wrapper, same single-page path.
        /// </summary>
        public IEnumerator OnAutoCastOffContexturalTutorial()
        {
            return GenericContextualTuto( ContextualTutorials.AutoCastOffTutorial,
                                          14,
                                          "Tuto_Spell_Off1_Title",
                                          "Tuto_Spell_Off1_Text");
        }

        /// <summary>
        /// Fire-and-forget entry point: runs DoCompleteEncounterTutorial on the shared
        /// CoroutineHelper, so it works from static code without a live TutorialController; callers
        /// cannot wait for it.
        /// </summary>
        public static void CompleteEncounterTutorial()
        {
            CoreTask task = CoreTask.Wrap(DoCompleteEncounterTutorial());
            if (task.Prime())
            {
                Lorrorio.Core.SingletonBehaviour<Lorrorio.Core.CoroutineHelper>.Instance.StartCoroutine(task);
            }
        }

        /// <summary>
        /// Records the encounter tutorial as completed once. The marker is added before the request
        /// is sent, so a second call returns at once even while the first request is still running.
        /// </summary>
        public static IEnumerator DoCompleteEncounterTutorial()
        {
            if (ApplicationContextProxy.UserProfile.Tutorials.CompletedContextualTutorials.Contains("EncounterTutorialCompleted"))
            {
                yield break;
            }

            ApplicationContextProxy.UserProfile.Tutorials.CompletedContextualTutorials.Add("EncounterTutorialCompleted");
            IEnumerator<IServiceRequestStatus> tutorialRequest = ProfileService.SetTutorial();
            // Steps the service request by hand, one MoveNext per frame, while it reports Active;
            // it stops when the enumerator ends, yields null, or leaves the Active state, and the
            // outcome is not checked.
            while (tutorialRequest.MoveNext() && tutorialRequest.Current != null && tutorialRequest.Current.State == ServiceRequestStatusState.Active)
            {
                yield return null;
            }
        }

        /// <summary>
        /// Not an iterator, so the tutorial/IgnoreServer test runs as soon as it is called; in that
        /// case it returns null instead of an enumerator, and callers must check before starting
        /// it.
        /// </summary>
        public IEnumerator OnCardEnterGraveyard()
        {
            if (ApplicationContextProxy.Encounter.IsTutorial || ApplicationContextProxy.UserProfile.IgnoreServer)
            {
                return null;
            }
            // Pages come from profile progression tutorial data tagged GraveyardCardTab.
            return GenericContextualTuto(GetProgressionTutorials(ContextualTutorials.GraveyardCardTab));
        }


        /// <summary>
        /// One contextual popup page: type, popup index, title and text keys, start and complete
        /// actions, and an input-release flag. The action fields are only filled in by
        /// GetProgressionTutorials.
        /// </summary>
        private class ContextualTutorialParams
        {
            public ContextualTutorials m_eType;
            public int m_iPopupIndex;
            public string m_sTitleKey;
            public string m_sTextKey;
            public EncounterTutorialActionType m_eActionOnStart;
            public EncounterTutorialActionType m_eActionOnComplete;
            public bool m_bReleaseInput;
            
            /// <summary>
            /// bReleaseInput defaults to false; among the callers here only the loop-prevention
            /// pages set it.
            /// </summary>
            public ContextualTutorialParams(ContextualTutorials eType, int iPopupIndex, string sTitleKey, string sTextKey, bool bReleaseInput = false)
            {
                m_eType = eType;
                m_iPopupIndex = iPopupIndex;
                m_sTitleKey = sTitleKey;
                m_sTextKey = sTextKey;
                m_bReleaseInput = bReleaseInput;

            }
            
        }

        /// <summary>
        /// Built on first use by OnShowGraveyardCardList and reused on every later call.
        /// </summary>
        private ContextualTutorialParams[] m_vGraveyardCardItemParams;
        /// <summary>
        /// Two pages sharing one title key, on popup indices 61 and 63.
        /// </summary>
        public IEnumerator OnShowGraveyardCardList()
        {
						var eType = ContextualTutorials.GraveyardCardItem;
            if (m_vGraveyardCardItemParams == null)
            {
                m_vGraveyardCardItemParams = new ContextualTutorialParams[] { new ContextualTutorialParams(eType, 
																																																						61, 
																																																						"Tuto_GRN_T4_01_Title", 
																																																						"Tuto_GRN_T4_05_Text"),
																																				new ContextualTutorialParams(eType, 
																																																	   63, 
																																																					 "Tuto_GRN_T4_01_Title",
                                                                                           "Tuto_GRN_T4_06_Text")
                                                                        };
						}
            return GenericContextualTuto(m_vGraveyardCardItemParams);
        }


        public IEnumerator ShowLoopPreventionSystemTutorial()
				{
						var eType = ContextualTutorials.LoopPreventionSystem;
						// Two pages with the same popup index and title, both setting the
						// input-release flag; a fresh array is built on every call.
						var vParams = new ContextualTutorialParams[]
                          {
                              new ContextualTutorialParams(eType, 
																													LoopPreventionSystemTutorialIndex, 
																													"Loop_Control_System_Title",
                                                                  "Tuto_LoopPrevention_01",
                                                                 true),
                              new ContextualTutorialParams(eType, 
																													LoopPreventionSystemTutorialIndex, 
																													"Loop_Control_System_Title",
                                                                  "Tuto_LoopPrevention_02",
                                                                 true)
						};
						return GenericContextualTuto(vParams);
				}

            /// <summary>
            /// Three pages on the card visual aid popup index; the second page's text depends on
            /// whether the profile has already viewed the events unlock.
            /// </summary>
            public IEnumerator ShowCardVisualAidTutorial()
            {
                var eType = ContextualTutorials.CardVisualAid;
                var profile = ApplicationContextProxy.ApplicationContext.UserProfile;
                var bUnlockedEventCategory = profile.Tutorials.ViewedEventsUnlock;
                var vParams = new ContextualTutorialParams[]
                          {
                              new ContextualTutorialParams(eType, 
                                                           CardVisualAidTutorialIndex,
                                                          "Tuto_RNA_T6_01_Title",
                                                          "Tuto_RNA_T6_01_Text",
                                                          false),
                              new ContextualTutorialParams(eType, 
                                                           CardVisualAidTutorialIndex, 
                                                           "Tuto_RNA_T6_01_Title", 
                                                           bUnlockedEventCategory ? "Tuto_RNA_T7_01_Text" : "Tuto_RNA_T6_02_Text",
                                                           false),
                              new ContextualTutorialParams(eType,
                                                           CardVisualAidTutorialIndex, 
                                                           "Tuto_RNA_T6_01_Title", 
                                                           "Tuto_RNA_T6_03_Text",
                                                          false)
                                                          };
                return GenericContextualTuto(vParams);
            }

    /// <summary>
    /// Collects, in plane, encounter and event order, the data of every progression tutorial event
    /// tagged with eType and turns each into a params object carrying its popup index, texts and
    /// start/complete actions. Returns an empty array when nothing matches.
    /// </summary>
    private ContextualTutorialParams[] GetProgressionTutorials(ContextualTutorials eType)
    {
						var p = ApplicationContextProxy.UserProfile.Progression;
						List<EncounterTutorialEventData> lData = new List<EncounterTutorialEventData>();
						foreach (var plane in p.GetPlanes())
						{
								foreach (var encounter in plane.GetEncounters())
								{
										foreach (var tutorial in encounter.GetTutorialEvents())
										{
												if (tutorial.Data.ContextualTutorial == eType)
												{
														lData.Add(tutorial.Data);
												}
										}
								}
						}
						
            List<ContextualTutorialParams> lParams = new List<ContextualTutorialParams>(lData.Count);
						foreach (var tutorialData in lData)
            {
								ContextualTutorialParams p2 = new ContextualTutorialParams(eType, tutorialData.PopupTypeIndex, tutorialData.Title, tutorialData.Text);
								p2.m_eActionOnStart = tutorialData.ActionOnStart;
                p2.m_eActionOnComplete = tutorialData.ActionOnComplete;
                lParams.Add(p2);
            }
        return lParams.ToArray();
    }
        /// <summary>
        /// Single-page convenience overload.
        /// </summary>
        private IEnumerator GenericContextualTuto(ContextualTutorials tuto, int index, string titleKey, string textKey)
        {
            return GenericContextualTuto(new ContextualTutorialParams(tuto, index, titleKey, textKey));
        }
        private IEnumerator GenericContextualTuto(params ContextualTutorialParams[] vTutorials)
        {
            // Returns at once while a contextual popup is showing.
            if (IsShowingPopup)
            {
                yield break;
            }
            yield break;
        }
        #endregion
    }
}
