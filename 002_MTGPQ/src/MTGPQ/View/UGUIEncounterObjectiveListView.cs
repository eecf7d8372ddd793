/*
 * Builds the encounter's list of objective rows from a prefab and later plays their reward
 * sequences as coroutines. SetObjectives must run first. It spawns one UGUIEncounterObjectiveView
 * per objective and queues the rows completed this time in _newlyCompletedObjectives. It also
 * remembers the WinXGame and WinWithPWColors pair so the color challenge can stay hidden until the
 * win-games objective is done. DoAnimateNewlyCompletedObjectives, DoAnimateOnLoseReward and
 * DoAnimateColorChallengeAfterWinGameCompleted then run. Each reward popup is opened through the
 * OnClaimReward application event, and the coroutine waits until RewardEvent.Exit clears
 * _isShowingReward.
 */
namespace MTGPQ.View
{
    using UnityEngine;
    using UnityEngine.UI;
    using MTGPQ.Events;
    using MTGPQ.Model;
    using MTGPQ.Data;
    using Lorrorio.Tween;
    using Lorrorio.Core;
    using System.Collections;
    using System.Collections.Generic;
    using Lorrorio.Localization;
    using TMPro;
    using Service;

    public class UGUIEncounterObjectiveListView : MonoBehaviour
    {
        [SerializeField] private RewardEventDispatcher _eventDispatcher = null;
        [SerializeField] private GameObject _prefabObjectiveView = null;
        [SerializeField] private ScrollRect _scrollRoot;
        [SerializeField] private RectTransform _objectivesRoot = null;
        /// <summary>
        /// Every row spawned by the last SetObjectives call, kept so ClearObjectives can destroy
        /// them before a rebuild.
        /// </summary>
        private List<UGUIEncounterObjectiveView> _spawnedObjectives = null;
        /// <summary>
        /// The subset of spawned rows whose objectives are in the caller's newly completed list;
        /// DoAnimateNewlyCompletedObjectives walks it in spawn order.
        /// </summary>
        private List<UGUIEncounterObjectiveView> _newlyCompletedObjectives = null;
        /// <summary>
        /// Set when a reward popup is requested and cleared by OnRewardViewClosed; the coroutines
        /// poll it once per frame.
        /// </summary>
        private bool _isShowingReward;
        /// <summary>
        /// First objective of each special type found in the list, or null when the encounter has
        /// none.
        /// </summary>
        private EncounterObjective _winXGameObjective = null;
        private EncounterObjective _pwColorChallengeObjective = null;
        /// <summary>
        /// Rows built for those objectives, used by the fade and color-unlock coroutine.
        /// </summary>
        private UGUIEncounterObjectiveView _winXGameObjectiveView = null;
        private UGUIEncounterObjectiveView _pwColorChallengeObjectiveView = null;
        /// <summary>
        /// Only a flag for callers to read through Hidden; none of the methods here play the show
        /// or hide tweens.
        /// </summary>
        private bool _hidden = true;
        [ShowName] [SerializeField] TweenGroup _hideObjectivesTween = null;
        [ShowName] [SerializeField] TweenGroup _showObjectivesTween = null;
        public bool Hidden { get { return _hidden; } }

        public void Show ()
        {
            _hidden = false;
        }

        public void Hide()
        {
            _hidden = true;
        }

        public void HideTweenCompleted ()
        {
            _hidden = true;
        }

        /// <summary>
        /// Rebuilds every row from scratch. newlyCompletedObjectives must not be null when
        /// objectives is non-null, because it is searched for every row. forceUncompleted shows
        /// already completed objectives with unclaimed rewards.
        /// </summary>
        public void SetObjectives (Encounter pEncounter, List<EncounterObjective> objectives, List<EncounterObjective> newlyCompletedObjectives, string previousEncounterColors = null, bool forceUncompleted = false)
        {
            // The two lists are created together on first use, so checking one covers both.
            if (_spawnedObjectives == null)
            {
                _spawnedObjectives = new List<UGUIEncounterObjectiveView>();
                _newlyCompletedObjectives = new List<UGUIEncounterObjectiveView>();
            }
            ClearObjectives();
            if (objectives != null)
            {

                // Only one database is fetched, matching the branch GetRewards takes on the same
                // IsPartOfAnEvent flag, so the other one stays null and is never used.
                IGameEventDatabase gameEventDB = null;
                IEncounterDatabase encounterDB = null;
                if (pEncounter.IsPartOfAnEvent)
                {
                    gameEventDB = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameEventDatabase>();
                }
                else
                {
                    encounterDB = ApplicationContextProxy.StaticDatabaseLocator.Get<IEncounterDatabase>();
                }
                _pwColorChallengeObjective = objectives.Find(o => o.ObjectiveType == ObjectiveType.WinWithPWColors);
                _winXGameObjective = objectives.Find(o => o.ObjectiveType == ObjectiveType.WinXGame);

                foreach (EncounterObjective objective in objectives)
                {
                    GameObject pObjectiveViewObject = Instantiate(_prefabObjectiveView);
                    // IndexOf gives the first matching position, and "0#" pads to two digits:
                    // index 3 becomes Objective_03 and index 12 becomes Objective_12.
                    pObjectiveViewObject.name = string.Format("Objective_{0}", objectives.IndexOf(objective).ToString("0#"));
                    // Passing false keeps the prefab's local layout values instead of its world
                    // position.
                    pObjectiveViewObject.transform.SetParent(_objectivesRoot, false);
                    UGUIEncounterObjectiveView pObjectiveView = pObjectiveViewObject.GetComponent<UGUIEncounterObjectiveView>();
                    pObjectiveView.SetupObjectiveData(pEncounter, objective, previousEncounterColors);

                    if (objective.Conditions != null && objective.Conditions.Count > 0)
                    {
                        pObjectiveView.SetObjectiveFlagType(objective.Conditions[0].ObjectiveType);
                    }
                    pObjectiveView.SetObjectiveIcon(objective.Image);
                    List<RewardData> rewards = GetRewards(gameEventDB, encounterDB, pEncounter, objective);
                    // Objectives completed in an earlier session show their claimed icons at once.
                    // Anything newly completed, or forced, first shows its unclaimed rewards so
                    // the completion can be animated later.
                    if (objective.Completed && !newlyCompletedObjectives.Contains(objective) && !forceUncompleted)
                    {
                        pObjectiveView.SetCompleted(rewards);
                    }
                    else
                    {
                        if (rewards != null)
                        {
                            List<RewardData> visibleRewards = GetVisibleRewards(rewards, pEncounter.IsPartOfAnEvent);
                            pObjectiveView.SetReward(visibleRewards);
                        }
                        else
                        {
                            pObjectiveView.SetReward(null);
                        }

                        // A repeated objective that was just completed is switched to its claimed
                        // look right away but is still queued, so its reward popup plays.
                        // SetReward has already stored its reward copies for GetRewardsData.
                        if (newlyCompletedObjectives.Contains(objective))
                        {
                            if (objective.Repeated)
                            {
                                pObjectiveView.SetCompleted(rewards);
                            }
                            _newlyCompletedObjectives.Add(pObjectiveView);
                        }
                    }
                    _spawnedObjectives.Add(pObjectiveView);

                    // When a color challenge exists, a completed WinXGame row hides. This happens
                    // when nothing was newly completed, or when it is a repeat completion, so the
                    // color challenge takes its place.
                    if (objective.ObjectiveType == ObjectiveType.WinXGame && objective.Completed &&
                        _pwColorChallengeObjective != null)
                    {
                        if (newlyCompletedObjectives.Count == 0 || (objective.Repeated && newlyCompletedObjectives.Contains(objective)))
                        {
                            pObjectiveViewObject.SetActive(false);
                        }
                    }
                    if (objective.ObjectiveType == ObjectiveType.WinWithPWColors &&
                        _winXGameObjective != null)
                    {
                        // The color challenge stays hidden while WinXGame is unfinished. It also
                        // stays hidden when WinXGame has just been completed for the first time,
                        // so that DoAnimateColorChallengeAfterWinGameCompleted can fade it in.
                        // Either way it is moved to the top of the list.
                        if (!_winXGameObjective.Completed || 
                            (_winXGameObjective.Completed && !_winXGameObjective.Repeated && newlyCompletedObjectives.Contains(_winXGameObjective)))
                        {
                            pObjectiveViewObject.SetActive(false);
                        }
                        pObjectiveViewObject.transform.SetAsFirstSibling();
                    }
                    if (objective.ObjectiveType == ObjectiveType.WinXGame)
                    {
                        _winXGameObjectiveView = pObjectiveView;
                    }
                    else if (objective.ObjectiveType == ObjectiveType.WinWithPWColors)
                    {
                        _pwColorChallengeObjectiveView = pObjectiveView;
                    }
                }
            }
        }

        /// <summary>
        /// If any reward is UnlockStar, only the UnlockStar rewards are returned. Otherwise every
        /// reward whose type is not in Constants.InvisibleRewards is returned. A null input gives
        /// an empty list, not null.
        /// </summary>
        private List<RewardData> GetVisibleRewards(List<RewardData> lRewardData, bool bEventRewards)
        {
            List<RewardData> lRewardDataToShow = new List<RewardData>();
			if (lRewardData != null)
			{
                bool containsUnlockStar = false;
                for (int iRewardIndex = 0; iRewardIndex < lRewardData.Count; iRewardIndex++)
                {
                    RewardData pRewardData = lRewardData[iRewardIndex];
                    if (pRewardData.RewardType == RewardType.UnlockStar)
                    {
                        containsUnlockStar = true;
                        break;
                    }
                }
                if (!containsUnlockStar)
                {
                    for (int iRewardIndex = 0; iRewardIndex < lRewardData.Count; iRewardIndex++)
                    {
                        RewardData pRewardData = lRewardData[iRewardIndex];
                        if (bEventRewards && !Constants.InvisibleRewards.Contains(pRewardData.RewardType))
                        {
                            lRewardDataToShow.Add(pRewardData);
                        }
                        else if (!bEventRewards && !Constants.InvisibleRewards.Contains(pRewardData.RewardType))
                        {
                            lRewardDataToShow.Add(pRewardData);
                        }
                    }
                }
                else
                {
                    for (int iRewardIndex = 0; iRewardIndex < lRewardData.Count; iRewardIndex++)
                    {
                        RewardData pRewardData = lRewardData[iRewardIndex];
                        if (bEventRewards && pRewardData.RewardType == RewardType.UnlockStar)
                        {
                            lRewardDataToShow.Add(pRewardData);
                        }
                        else if (!bEventRewards && pRewardData.RewardType == RewardType.UnlockStar)
                        {
                            lRewardDataToShow.Add(pRewardData);
                        }
                    }
                }
			}
			return lRewardDataToShow;
        }

        /// <summary>
        /// Repeated objectives use RepeatableRewardRef and others use RewardRef, looked up in the
        /// event or encounter database. Returns null when no reward set is found. Otherwise it
        /// returns a new list holding the same RewardData entries.
        /// </summary>
        private List<RewardData> GetRewards(IGameEventDatabase pGameEventDB, IEncounterDatabase pEncounterDB, Encounter pEncounter, EncounterObjective pObjective)
        {
			List<RewardData> lRewardData = null;
            RewardsData pRewardsData = null;
			if(pEncounter.IsPartOfAnEvent)
			{
				if (pObjective.Repeated)
				{
					pRewardsData = pGameEventDB.GetGameEventReward(pObjective.RepeatableRewardRef);
				}
				else
				{
					pRewardsData = pGameEventDB.GetGameEventReward(pObjective.RewardRef);
				}
			}
			else
			{
				if (pObjective.Repeated)
				{
					pRewardsData = pEncounterDB.GetEncounterReward(pObjective.RepeatableRewardRef);
				}
				else
				{
					pRewardsData = pEncounterDB.GetEncounterReward(pObjective.RewardRef);
				}
			}
			if (pRewardsData != null)
			{
				lRewardData = new List<RewardData>();
				lRewardData.AddRange(pRewardsData.Rewards);
			}
			return lRewardData;
        }

		/// <summary>
		/// Shows the rewards given for a loss: it publishes them as
		/// RewardController.CurrentRewards, tags the reward source, raises OnClaimReward, and then
		/// yields every frame until the reward view reports Exit.
		/// </summary>
		public IEnumerator DoAnimateOnLoseReward(List<RewardData> rewardOnLost)
		{
            // A new list, so later changes to CurrentRewards do not alter the caller's list.
            RewardController.CurrentRewards = new List<RewardData>(rewardOnLost);
            if (ApplicationContextProxy.Encounter != null)
            {
                // PvP encounters report "Leaderboard", and all others, including a missing
                // encounter, report "Encounter".
                SingletonBehaviour<MixpanelManager>.Instance.RewardSource =
                (ApplicationContextProxy.Encounter.IsPvP) ? "Leaderboard" : "Encounter";
            }
            else
            {
                SingletonBehaviour<MixpanelManager>.Instance.RewardSource = "Encounter";
            }
            ApplicationContext applicationContext = FindObjectOfType<ApplicationContext>();
			applicationContext.ApplicationDispatcher.TriggerEvent(ApplicationEvents.OnClaimReward);
			_isShowingReward = true;
			_eventDispatcher.AddListener(RewardEvent.Exit, OnRewardViewClosed);
			while(_isShowingReward)
			{
				yield return null;
			}
		}

		/// <summary>
		/// Plays each queued row one after another: a half-second pause, the row's completion
		/// tween, then a reward popup that must be closed before the next row starts. Rows that end
		/// up with no rewards are skipped without any animation.
		/// </summary>
		public IEnumerator DoAnimateNewlyCompletedObjectives (List<ObjectiveRewardLog> result)
        {
			foreach(UGUIEncounterObjectiveView currentObjectiveView in _newlyCompletedObjectives)
			{
				// With a server result, the rewards come from the log entry whose ObjectiveId
				// matches the row. Without one, they come from the copies the row stored in
				// SetReward.
				if (result != null && result.Count > 0)
				{
					RewardController.CurrentRewards.Clear();
					ObjectiveRewardLog objectiveState = result.Find(obj => obj.ObjectiveId == currentObjectiveView.Objective.Id);
					if (objectiveState != null)
					{
                        for (int rewardIndex = 0; rewardIndex < objectiveState.RewardLogList.Count; rewardIndex++)
                        {
                            RewardLog rewardLog = objectiveState.RewardLogList[rewardIndex];
                            // A box product is expanded into one UniqueCard reward of amount 1 per
                            // item id, so a box with three ItemIds adds three entries.
                            if (rewardLog.RewardType == RewardType.BoxProduct)
                            {
                                for (int itemIndex = 0; itemIndex < rewardLog.ItemIds.Count; itemIndex++)
                                {
                                    string itemID = rewardLog.ItemIds[itemIndex];
                                    RewardData rewardData = new RewardData();
                                    rewardData.Id = rewardLog.RewardId;
                                    rewardData.Amount = 1;
                                    rewardData.ProductId = itemID;
                                    rewardData.RewardType = RewardType.UniqueCard;
                                    RewardController.CurrentRewards.Add(rewardData);
                                }
                            }
                            else if (rewardLog.RewardType != RewardType.UnlockStar && !Constants.InvisibleRewards.Contains(rewardLog.RewardType))
                            {
                                RewardData rewardData = new RewardData();
                                rewardData.Id = rewardLog.RewardId;
                                rewardData.Amount = rewardLog.Amount;
                                rewardData.ProductId = rewardLog.ItemId;
                                rewardData.RewardType = rewardLog.RewardType;
                                RewardController.CurrentRewards.Add(rewardData);
                            }
                        }
					}
				}
				else
				{
					// This assigns the row's own list, so the amount multiplication below changes
					// the row's stored reward copies as well.
					RewardController.CurrentRewards = currentObjectiveView.GetRewardsData();
				}

				if (RewardController.CurrentRewards != null && RewardController.CurrentRewards.Count > 0)
                {
					yield return new WaitForSeconds(0.5f);
					yield return StartCoroutine(currentObjectiveView.AnimateCompletion());
					// The level gap is floored at 1. With an opponent at level 12 and a player at
					// level 8 it is 4. With an opponent at 5 and a player at 8 it is -3, which
					// becomes 1.
					int levelDifference = ApplicationContextProxy.Encounter.OpponentPlaneswalker.Level - ApplicationContextProxy.UserProfile.CurrentPlaneswalker.Level;
					levelDifference = Mathf.Max(levelDifference, 1);
					foreach (RewardData reward in RewardController.CurrentRewards)
					{
						if (reward.Modifier == RewardModifierType.MultiplyByOpponentLevelDifference)
						{
							reward.Amount = reward.Amount * levelDifference;
						}
						else if (reward.Modifier == RewardModifierType.MultiplyByLevelRange && reward.ModifierLevelRangeInterval > 0)
						{
							// Integer division by the interval: a player at level 23 with interval
							// 10 gets a multiplier of 2. A player at level 7 gets 0, which becomes
							// 1 only if ModifierLevelRangeNoZeroScore is set; otherwise the amount
							// becomes 0. The interval > 0 check above keeps this from dividing by
							// zero.
							int levelInterval = ApplicationContextProxy.UserProfile.CurrentPlaneswalker.Level / reward.ModifierLevelRangeInterval;
							if (levelInterval <= 0 && reward.ModifierLevelRangeNoZeroScore)
							{
								levelInterval = 1;
							}
							reward.Amount = reward.Amount * levelInterval;
						}
					}

					// Should never be null, added just in case something goes wrong
					if (ApplicationContextProxy.Encounter != null)
                    {
                        SingletonBehaviour<MixpanelManager>.Instance.RewardSource =
                        (ApplicationContextProxy.Encounter.IsPvP) ? "Leaderboard" : "Encounter";
                    }
					else
					{
						SingletonBehaviour<MixpanelManager>.Instance.RewardSource = "Encounter";
					}
					ApplicationContext applicationContext = FindObjectOfType<ApplicationContext>();
					applicationContext.ApplicationDispatcher.TriggerEvent(ApplicationEvents.OnClaimReward);
					_isShowingReward = true;
					_eventDispatcher.AddListener(RewardEvent.Exit, OnRewardViewClosed);
					// The popup for one row must close before the foreach moves on, so popups
					// never overlap.
					while (_isShowingReward)
					{
						yield return null;
					}
				}
			}
        }

        /// <summary>
        /// Runs only after SetObjectives. When WinXGame has just been completed for the first time
        /// and a color challenge exists, its row fades out and the color challenge row fades in.
        /// After that, the color challenge plays any color unlocks whenever both it and the current
        /// encounter exist.
        /// </summary>
        public IEnumerator DoAnimateColorChallengeAfterWinGameCompleted()
        {
			if (_pwColorChallengeObjective != null && _winXGameObjective != null && _winXGameObjective.Completed 
                && !_winXGameObjective.Repeated && _newlyCompletedObjectives.Contains(_winXGameObjectiveView))
			{
				yield return StartCoroutine(_winXGameObjectiveView.FadeOut());
				_winXGameObjectiveView.gameObject.SetActive(false);
				// Alpha is set to 0 before activating so the row does not appear fully opaque for
				// a frame. Activation must come first because FadeIn does nothing on an inactive
				// object.
				_pwColorChallengeObjectiveView.GetComponent<CanvasGroup>().alpha = 0f;
				_pwColorChallengeObjectiveView.gameObject.SetActive(true);
				yield return StartCoroutine(_pwColorChallengeObjectiveView.FadeIn());
			}
			if (ApplicationContextProxy.Encounter != null && _pwColorChallengeObjective != null)
			{
				yield return StartCoroutine(_pwColorChallengeObjectiveView.AnimateColorUnlock(ApplicationContextProxy.Encounter));
			}
        }

        /// <summary>
        /// Registered as the RewardEvent.Exit listener; it ends whichever wait loop is running.
        /// </summary>
        private void OnRewardViewClosed ()
		{
			_isShowingReward = false;
		}

        /// <summary>
        /// Destroy is deferred by Unity to the end of the frame, so the old rows may still be
        /// present during the rest of this frame. The newly completed list only holds rows that are
        /// also in the spawned list, so clearing it is enough.
        /// </summary>
        private void ClearObjectives()
        {
            if (_spawnedObjectives != null)
            {
                foreach (UGUIEncounterObjectiveView view in _spawnedObjectives)
                {
                    Destroy(view.gameObject);
                }
                _spawnedObjectives.Clear();
            }
            if (_newlyCompletedObjectives != null)
            {
                _newlyCompletedObjectives.Clear();
            }
        }
    }
}
