/*
 * Plays back ended-event results as a sequence of popups once a non-empty list of end-event
 * responses is assigned. For each ended event it shows an event-over summary, or a team result
 * popup for PVE_PVP events, then one reward popup per completed personal objective, then a second
 * pass for guild leaderboard objectives. Every popup sets the shared _isShowingReward flag and
 * yields each frame until a button callback, popup callback or the reward Exit event clears it.
 * Nested coroutines are stepped by hand with MoveNext inside one outer coroutine, so the popups
 * appear strictly one after another. When the list is done it is cleared and duplicate cards are
 * checked.
 */
using UnityEngine;
using System.Collections;
using MTGPQ.Model;
using MTGPQ.Service;
using System.Collections.Generic;
using MTGPQ.Events;
using MTGPQ.Data;
using Lorrorio.Core;
using System.Linq;
using System;
using MTGPQ.Utilities;

namespace MTGPQ.Controller
{
    public class EventRewardAnimationController : MonoBehaviour
    {
        [SerializeField]
        private RewardEventDispatcher _eventDispatcher;

        [SerializeField]
        private ObjectiveCompleteView _objectiveView;

        [SerializeField]
        private EventOverView _eventOverView;

        [SerializeField]
        private EventDuelDecksResultPopup m_pEventDuelDecksResultPopup;
        
        [SerializeField]
        private GameObject _popupRoot;

		[SerializeField]
		private UGUIConvertDuplicatesView m_pConvertDuplicatesView;

        /// <summary>
        /// Found once in Awake; every popup turns main menu interaction off while it is shown and
        /// back on afterwards.
        /// </summary>
        private MainMenuContext _menuContext;
        /// <summary>
        /// Shared wait flag for all popups: set true just before a wait loop and cleared by
        /// OnRewardViewClosed or a button or popup callback, so only one popup can be awaited at a
        /// time.
        /// </summary>
        private bool _isShowingReward;

        /// <summary>
        /// Polled by Update; entries are handled in list order by ShowEndEventRewards and the list
        /// is cleared when it finishes.
        /// </summary>
        public List<ServiceResponseEndEvent> EndEventList { get; set; }
        /// <summary>
        /// Re-entry guard; while it is true Update starts nothing and ShowEndEventRewards exits at
        /// once.
        /// </summary>
        public bool IsShowingEndEventRewards { get; set; }

        void Awake()
        {
            _menuContext = FindObjectOfType<MainMenuContext>();
        }

        void Update()
        {
            // StartCoroutine runs ShowEndEventRewards up to its first yield, and that first step
            // sets IsShowingEndEventRewards, so the next frame does not start a second copy; once
            // the list is cleared this check stops firing.
            if (!IsShowingEndEventRewards && EndEventList != null && EndEventList.Count > 0)
            {
                StartCoroutine(ShowEndEventRewards());
            }
        }

        /// <summary>
        /// Subscribed to RewardEvent.Exit only while DoShowObjectiveCompleted is waiting, and ends
        /// that wait.
        /// </summary>
        private void OnRewardViewClosed()
        {
            _isShowingReward = false;
        }

        /// <summary>
        /// Fills the rank and score texts, rebuilds RewardController.CurrentRewards from the logs,
        /// asks the application to show the reward view, and waits until that view exits.
        /// </summary>
        public IEnumerator DoShowObjectiveCompleted(EncounterObjective objectif, List<RewardLog> rewards, GameEvent gameEvent, ServerExtendedUserEvent extendedEvent)
        {
            _menuContext.SetMainMenuInteractable(false);
            bool isCompetition = objectif.IsCompetition();
            bool isGuildCompetition = objectif.IsGuildCompetition();

            // The rank row shows for both competition kinds; for a guild competition the rank
            // comes from the guild leaderboard entry when one exists, else from
            // gameEvent.GuildRank, and it overwrites the player rank text if both kinds apply.
            _objectiveView.Rank.gameObject.SetActive(isCompetition || isGuildCompetition);
            if (isCompetition)
            {
                _objectiveView.Rank.text = string.Format(Lorrorio.Localization.Localization.GetString("Event_Reward_Rank"), gameEvent.Rank);
            }

            if (isGuildCompetition)
            {
                int rank = 0;
                if (extendedEvent != null && extendedEvent.GuildLeaderboard != null && extendedEvent.GuildLeaderboard.Entry != null) {
                    rank = extendedEvent.GuildLeaderboard.Entry.Rank;
                } else {
                    rank = gameEvent.GuildRank;
                }
                _objectiveView.Rank.text = string.Format(Lorrorio.Localization.Localization.GetString("Event_Reward_Rank"), rank);
            }

            // The score text is always written but only visible for progression objectives.
            _objectiveView.Score.gameObject.SetActive(objectif.IsProgression());
            _objectiveView.Score.text = string.Format(Lorrorio.Localization.Localization.GetString("Event_Reward_Score"), gameEvent.Score);


            // Popup

            _objectiveView.gameObject.SetActive(true);
            _popupRoot.gameObject.SetActive(true);


            // Show rewards
			if (RewardController.CurrentRewards != null && RewardController.CurrentRewards.Count > 0)
			{
				// Clearing first keeps the previous objective's rewards out of this popup.
				RewardController.CurrentRewards.Clear();
			}

            for (int i = 0; i < rewards.Count; i++)
			{
				RewardLog log = rewards[i];

				// A box product expands into one UniqueCard reward per item id, each with amount 1
				// and the log's RewardId; a box log with three item ids adds three entries.
				if (log.RewardType == RewardType.BoxProduct)
				{
					for (int j = 0; j < log.ItemIds.Count; j++)
					{
						string itemId = log.ItemIds[j];
						RewardData rewardData = new RewardData();
						rewardData.Id = log.RewardId;
						rewardData.Amount = 1;
						rewardData.ProductId = itemId;
						rewardData.RewardType = RewardType.UniqueCard;

						RewardController.CurrentRewards.Add(rewardData);
					}
				}
				else if (log.RewardType != RewardType.UnlockStar && !Constants.InvisibleRewards.Contains(log.RewardType))
				{
					// Any other type except UnlockStar and the InvisibleRewards types is copied
					// one-for-one; a planeswalker is dropped only when it is found and its
					// PlaneswalkerData marks it not playable, and is kept when either lookup
					// returns null.
					bool playable = true;
					if (log.RewardType == RewardType.Planeswalker)
					{
						var card = ApplicationContextProxy.StaticDatabaseLocator.Get<IPlaneswalkerDatabase>().GetPlaneswalker(log.ItemId);
						if (card != null)
						{
							PlaneswalkerData walkerData = card.GetComponent<PlaneswalkerData>();
							if (walkerData != null
								&& !walkerData.Playable)
							{
								playable = false;
							}
						}
					}

					if (playable)
					{
						RewardData rewardData = new RewardData();
						rewardData.Id = log.RewardId;
						rewardData.Amount = log.Amount;
						rewardData.ProductId = log.ItemId;
						rewardData.RewardType = log.RewardType;

						RewardController.CurrentRewards.Add(rewardData);
					}
				}
			}

            // Analytics

            MixpanelManager.Instance.RewardSource = "Event";
            MixpanelManager.Instance.RewardSourceEvent = gameEvent.MixpanelTracker;

            // Set before the listener is added so an Exit raised by the reward view always finds
            // the flag to clear.
            _isShowingReward = true;

            _eventDispatcher.AddListener(RewardEvent.Exit, OnRewardViewClosed);

			// When no visible reward remains, no view is raised and there is no wait, so the
			// cleanup below runs straight away.
			if (RewardController.CurrentRewards.Count > 0)
			{
				ApplicationContextProxy.ApplicationContext.ApplicationDispatcher.TriggerEvent(ApplicationEvents.OnClaimRewardNoBackground);
				while (_isShowingReward)
				{
					yield return null;
				}
			}

            // The listener is removed on every exit path past this point, so repeated calls do not
            // stack handlers.
            MixpanelManager.Instance.RewardSourceEvent = string.Empty;
            _objectiveView.gameObject.SetActive(false);
            _menuContext.SetMainMenuInteractable(true);
            _eventDispatcher.RemoveListener(RewardEvent.Exit, OnRewardViewClosed);
        }

        /// <summary>
        /// For non-PVE_PVP events it shows the summary and waits for Claim or End; for PVE_PVP
        /// events it shows the team result popup only when that popup is assigned and team scores
        /// exist, and otherwise returns without waiting or marking the reward claimed.
        /// </summary>
        public IEnumerator DoShowEventOverPopup(GameEvent gameEvent, ServerExtendedUserEvent extendedEvent, bool showForGuild = false)
        {
            if (gameEvent.EventType != GameEventType.PVE_PVP) {
                _menuContext.SetMainMenuInteractable(false);
                // Both buttons end the wait and mark the event's reward claimed;
                // RemoveAllListeners after the wait keeps these closures from piling up across
                // events.
                _eventOverView.ClaimButton.onClick.AddListener(() => {
                    _isShowingReward = false;
                    gameEvent.IsRewardClaimed = true;
                });
                _eventOverView.EndButton.onClick.AddListener(() => {
                    _isShowingReward = false;
                    gameEvent.IsRewardClaimed = true;
                });

                ArtManager.RequestRawImageSprite(gameEvent.BackgroundSmall, _eventOverView.eventImage, Constants.kBackgroundSubPath + gameEvent.BackgroundSmall);
                _eventOverView.Title.text = string.Format(Lorrorio.Localization.Localization.GetString("Event_IsOver_Title"), Lorrorio.Localization.Localization.GetString(gameEvent.Name));

                var guildObjectives = gameEvent.GetGuildCompetitionObjectives(false);
                var guildProgressionObjectives = gameEvent.GetGuildProgressionObjectives(false);
                // The coalition section appears when the event has any guild competition or guild
                // progression objective.
                bool hasCoalition = guildObjectives.Count > 0 || guildProgressionObjectives.Count > 0;
                _eventOverView.CoalitionRoot.SetActive(hasCoalition);

                var objectives = gameEvent.GetCompetitionObjectives(false);
                bool hasPlayerCompetition = objectives.Count > 0;
                bool hasGuildCompetition = false;

                _eventOverView.Rank.transform.parent.gameObject.SetActive(hasPlayerCompetition);

                // Score comes from the player leaderboard entry when there is a leaderboard, else
                // from the user event; the rank text is only written when a player competition
                // objective exists.
                if (extendedEvent.Leaderboard != null) {
                    if(hasPlayerCompetition)
                        _eventOverView.Rank.text = extendedEvent.Leaderboard.Entry.Rank.ToString();
                    _eventOverView.Score.text = extendedEvent.Leaderboard.Entry.Score.ToString();
                } else {
                    _eventOverView.Score.text = extendedEvent.UserEvent.Score.ToString();
                }

                // The guild rank row is switched here only when a guild leaderboard entry exists,
                // and shows only if there are guild competition objectives.
                if(extendedEvent.GuildLeaderboard != null && extendedEvent.GuildLeaderboard.Entry != null) {
                    _eventOverView.ScoreCoalition.text = extendedEvent.GuildLeaderboard.Entry.Score.ToString();
                    hasGuildCompetition = guildObjectives.Count > 0;
                    _eventOverView.RankCoalition.transform.parent.gameObject.SetActive(hasGuildCompetition);
                    if(hasGuildCompetition)
                        _eventOverView.RankCoalition.text = extendedEvent.GuildLeaderboard.Entry.Rank.ToString();
                }

                // Claim shows when there is any competition to rank, otherwise End; both buttons
                // run the same handler.
                bool eventToClaim = hasGuildCompetition || hasPlayerCompetition;
                _eventOverView.ClaimButton.gameObject.SetActive(eventToClaim);
                _eventOverView.EndButton.gameObject.SetActive(!eventToClaim);
                _eventOverView.gameObject.SetActive(true);
                _popupRoot.gameObject.SetActive(true);

                _isShowingReward = true;
                while (_isShowingReward)
                {
                    yield return null;
                }

                _menuContext.SetMainMenuInteractable(true);
                _eventOverView.gameObject.SetActive(false);
                _eventOverView.ClaimButton.onClick.RemoveAllListeners();
                _eventOverView.EndButton.onClick.RemoveAllListeners();
            }
            else
            {
                if(m_pEventDuelDecksResultPopup != null)
                {
                    IGameEventDatabase pGameEventDB = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameEventDatabase>();

                    if (extendedEvent != null && extendedEvent.EventScore != null && extendedEvent.EventScore.Teams != null && extendedEvent.EventScore.Teams.Count > 0)
                    {
                        List<LeaderboardTeamItem> lTeams = extendedEvent.EventScore.Teams;

                        // The popup calls this callback when closed, which ends the wait below and
                        // marks the reward claimed.
                        m_pEventDuelDecksResultPopup.SetEventResult(gameEvent, pGameEventDB, lTeams, delegate()
                        {
                            _isShowingReward = false;
                            gameEvent.IsRewardClaimed = true;
                        });

                        m_pEventDuelDecksResultPopup.gameObject.SetActive(true);
                        _popupRoot.gameObject.SetActive(true);


                        _isShowingReward = true;
                        while (_isShowingReward)
                        {
                            yield return null;
                        }

                        m_pEventDuelDecksResultPopup.gameObject.SetActive(false);
                    }
                }                

            }
        }

        /// <summary>
        /// Fire-and-forget wrapper; the caller gets no handle to wait on.
        /// </summary>
        public void ShowObjectiveCompleted(EncounterObjective objectif, List<RewardLog> rewards, GameEvent gameEvent, ServerExtendedUserEvent extendedEvent)
        {
           StartCoroutine(DoShowObjectiveCompleted(objectif, rewards, gameEvent, extendedEvent));
        }

        /// <summary>
        /// With showForGuild false it shows every matched objective except
        /// GuildEventLeaderboardRank ones; with true it shows only those; logs whose objective id
        /// is not in gameEvent.Objectives are skipped.
        /// </summary>
        public IEnumerator DoShowAllObjectiveCompleted(List<ObjectiveRewardLog> objectives, GameEvent gameEvent, ServerExtendedUserEvent extendedEvent, bool showForGuild = false) {

            for (int i = 0; i < objectives.Count; i++) {

                ObjectiveRewardLog completedObjectif = objectives[i];
                EncounterObjective objectif = gameEvent.Objectives.Find(obj => obj.Id == completedObjectif.ObjectiveId);
                if (objectif == null) continue;
                
                if(showForGuild) {
                    if(objectif.ObjectiveType == ObjectiveType.GuildEventLeaderboardRank) {
                        IEnumerator reward = DoShowObjectiveCompleted(objectif, completedObjectif.RewardLogList, gameEvent, extendedEvent);
                        // Stepping the inner coroutine by hand turns each of its yields into one
                        // frame here, keeping the popups in sequence.
                        while (reward.MoveNext())
                            yield return null;
                    }
                } 
                else {
                    if(objectif.ObjectiveType != ObjectiveType.GuildEventLeaderboardRank) {
                        IEnumerator reward = DoShowObjectiveCompleted(objectif, completedObjectif.RewardLogList, gameEvent, extendedEvent);
                        while (reward.MoveNext())
                            yield return null;
                    }
                }
            }
        }

        public IEnumerator ShowEndEventRewards()
        {
            // Guard against a second concurrent run if this is started directly while one is
            // active.
            if (IsShowingEndEventRewards)
                yield break;
            else
                IsShowingEndEventRewards = true;

            if (EndEventList != null)
            {
                for (int i = 0; i < EndEventList.Count; i++)
                {
                    ServiceResponseEndEvent endEvent = EndEventList[i];
                    GameEvent gameEvent = null;
                    // The event is matched to a joined event by comparing ids as strings; ended
                    // events the user has not joined are skipped.
                    int index = ApplicationContextProxy.UserProfile.JoinedEvents.FindIndex(ge => ge.Id == endEvent.Context.ExtendedUserEvent.UserEvent.EventId.ToString());
                    if (index >= 0)
                        gameEvent = ApplicationContextProxy.UserProfile.JoinedEvents[index];
                    else
                        continue;

                    List<ObjectiveRewardLog> objectiveList = endEvent.Context.ObjectiveRewardLogList;
                    ServerExtendedUserEvent extendedUserEvent = endEvent.Context.ExtendedUserEvent;

                    // Order per event: summary popup, then personal objective rewards, then the
                    // guild pass.
                    IEnumerator showPopup = DoShowEventOverPopup(gameEvent, extendedUserEvent);
                    while (showPopup.MoveNext())
                        yield return null;

					IEnumerator showRewards = DoShowAllObjectiveCompleted(objectiveList, gameEvent, extendedUserEvent);
					while (showRewards.MoveNext())
						yield return null;

                    // The guild pass runs only when at least one logged objective maps to a
                    // GuildEventLeaderboardRank objective.
                    bool hasGuildRewards = false;
                    for (int j = 0; j < objectiveList.Count; j++) {
                        EncounterObjective objectif = gameEvent.Objectives.Find(obj => obj.Id == objectiveList[j].ObjectiveId);
                        if (objectif != null && objectif.ObjectiveType == ObjectiveType.GuildEventLeaderboardRank) {
                            hasGuildRewards = true;
                        }
                    }

                    if(hasGuildRewards) {
                        IEnumerator showGuildRewards = DoShowAllObjectiveCompleted(objectiveList, gameEvent, extendedUserEvent, true);
                        while (showGuildRewards.MoveNext())
                            yield return null;
                    }
                }

                // Resetting the flag and clearing the list together keep Update from restarting
                // this coroutine.
                IsShowingEndEventRewards = false;
                EndEventList.Clear();

			    // Runs once after all ended events, not after each one.
			    GameUtility.CheckDuplicates(m_pConvertDuplicatesView);
            }
        }
    }
}
