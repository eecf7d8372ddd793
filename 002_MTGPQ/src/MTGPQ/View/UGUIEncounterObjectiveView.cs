/*
 * Fills one objective row. It builds the title and description text, shows either lock or progress
 * state from the mission runner, and draws a color node bar for WinWithPWColors objectives. It
 * also shows rewards either as unclaimed icons with computed event score amounts or as claimed
 * icons. SetupObjectiveData and SetReward store the objective, the previous encounter colors and
 * copies of the rewards. AnimateCompletion and AnimateColorUnlock read those back later to switch
 * the row to its completed look and to animate newly gained colors. The fade coroutines play one
 * tween group forward or reversed.
 */
namespace MTGPQ.View
{
    using UnityEngine;
    using UnityEngine.UI;
    using TMPro;
    using MTGPQ.Data;
    using Lorrorio.Tween;
    using System.Collections;
    using System.Collections.Generic;
    using Model;
    using Mission;
    using Service;
    using Lorrorio.Localization;

    public class UGUIEncounterObjectiveView : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI _objectiveName = null;
        [SerializeField] private Transform _rewardIconRoot = null;
        [SerializeField] private GameObject _completedIcon = null;
        [SerializeField] [ShowName] private TweenGroup _completionTween = null;
        [SerializeField] private GameObject _progressionInfo = null;
        [SerializeField] private Image _progressionBar = null;
        [SerializeField] private Text _progressionText = null;
        /// <summary>
        /// New RewardData objects made in SetReward; GetRewardsData returns this very list, so
        /// changes made by its caller stay on this row.
        /// </summary>
        private List<RewardData> _rewardsData = null;
        private EncounterObjective _objective = null;
        [SerializeField] private GameObject _colorProgression = null;
        [SerializeField] private List<UGUIEncounterObjectiveColorView> _colorNodes = null;
        [SerializeField] private Text _colorProgressionText = null;
        [SerializeField] [ShowName] private TweenGroup _fadeTween = null;
        /// <summary>
        /// Colors string from before this encounter, compared against the encounter's current
        /// string in AnimateColorUnlock.
        /// </summary>
        private string _previousEncounterColors = null;

        [Header ("Unlock Objective")]
        [SerializeField]
        private GameObject  m_pUnlockRoot = null;

        [SerializeField]
        private GameObject  m_pLockRoot = null;

        public EncounterObjective Objective
        {
            get { return _objective; }
        }

        public void SetObjectiveIcon(string imageName)
        {
        }

        /// <summary>
        /// The objective is stored before the early return, so Objective is set even when there are
        /// no conditions. Only the first condition drives the text and the progress display.
        /// </summary>
        public void SetupObjectiveData (Encounter pEncounter, EncounterObjective objective, string previousEncounterColors)
        {
            _objective = objective;
            if (objective.Conditions == null || objective.Conditions.Count == 0)
            {
                return;
            }
            ObjectiveCondition condition = objective.Conditions[0];
            bool bCompleted = objective.Completed;
            // Repeatable here means a non-empty RepeatableRewardRef, not the objective's Repeated
            // flag.
            bool bRepeatable = !string.IsNullOrEmpty(objective.RepeatableRewardRef);

            string sObjectiveDescription = EncounterObjective.GetObjectiveDescLocalized(objective.Description, objective.Conditions);
            string sObjectiveTitle = objective.Title;
            _previousEncounterColors = previousEncounterColors;

            string localizedDescription = sObjectiveDescription;
            // The condition value fills the {0} slot: a description "Win {0} games" with value 3
            // becomes "Win 3 games".
            if (localizedDescription.Contains ("{0}"))
            {
                localizedDescription = string.Format(localizedDescription, condition.Value.Value);
            }

            // TextMeshPro rich text tags put the localized title on its own line at size 25, bold
            // and uppercase, with the description below it.
            string objectiveDetails = "<size=25><b><uppercase>" + Localization.GetString (sObjectiveTitle) + "</uppercase></b></size>" + "\n" + localizedDescription;

            _objectiveName.text = objectiveDetails;

            if (condition.ObjectiveType != ObjectiveType.WinWithPWColors)
            {
                _colorProgression.SetActive(false);
            }

            MissionRunner missions = ApplicationContextProxy.Missions;
            // Lock state and progress are shown only for objective types the mission runner knows.
            // A locked objective shows the lock root and stops here, so no progress is filled in.
            if (missions != null && missions.HasObjective(condition.ObjectiveType)) {

                if (!objective.IsUnlocked()) {
                    m_pUnlockRoot.SetActive(false);
                    m_pLockRoot.SetActive(true);
                    return;
                }
                else {
                    m_pUnlockRoot.SetActive(true);
                    m_pLockRoot.SetActive(false);
                }

                // Progress is hidden for an incremental objective when no combat log exists, for a
                // completed objective that is not repeatable, and for a completed Win objective.
                if ((missions.IsIncremental(condition.ObjectiveType) &&
                    (CombatLog.Instance == null)) ||
                    (bCompleted && !bRepeatable) ||
                    (condition.ObjectiveType == ObjectiveType.Win && bCompleted))
                {
                    _progressionInfo.SetActive(false);
                    _colorProgression.SetActive(false);
                }
                else
                {
                    bool objectiveComplete = true;
                    CombatLog log = CombatLog.Instance;

                    GameStats playerGameStats = null;
                    BattleLogTurn lastTurn = null;
                    Controller.PlayerController player = null;
                    if (Controller.GameController.Instance != null)
                    {
                        player = Controller.GameController.Instance.GetHumanPlayer();
                    }
                    if (log != null)
                    {
                        if (log.TurnsCount > 0)
                        {
                            lastTurn = log.GetTurn(log.TurnsCount - 1);
                        }
                        // Stats are looked up only when a human player with a Player object
                        // exists; otherwise the mission runner receives null stats.
                        if (player && player.Player != null)
                        {
                            playerGameStats = log.CurrentGameStatByPlayer[player.Player];
                        }
                    }
                    int progress = missions.GetProgress(playerGameStats, lastTurn, player, pEncounter, condition);
                    int maxProgress = missions.GetMaxProgress(playerGameStats, player, pEncounter, condition);

                    if (condition.ObjectiveType != ObjectiveType.WinWithPWColors)
                    {
                        _progressionText.text = progress + "/" + maxProgress;
                    }
                    else
                    {
                        if (pEncounter != null && pEncounter.PlaneswalkerColors != null)
                        {
                            // For the color challenge, progress is the length of the encounter's
                            // PlaneswalkerColors string rather than the mission runner's value.
                            progress = pEncounter.PlaneswalkerColors.Length;
                        }
                        _progressionInfo.SetActive(false);
                        _colorProgressionText.text = progress + "/" + maxProgress;
                        List<Color> pCurrentColors = pEncounter != null ? ManaUtilities.ColorsFromString(pEncounter.PlaneswalkerColors) : new List<Color>();
                        for (int iCounter = 0; iCounter < _colorNodes.Count; iCounter++)
                        {
                            // Nodes beyond the condition value are hidden: with a value of 3 and
                            // five nodes, nodes 3 and 4 are turned off. A node is tinted only when
                            // a parsed color exists at its index and is not black.
                            if(iCounter >= condition.Value.Value)
                            {
                                _colorNodes[iCounter].gameObject.SetActive(false);
                            }
                            if (iCounter < pCurrentColors.Count && pCurrentColors[iCounter] != Color.black)
                            {
                                _colorNodes[iCounter].SetColor(pCurrentColors[iCounter]);
                            }
                        }
                    }
                    // InverseLerp clamps to 0..1, so 3 of 5 fills 0.6. A max of 0 gives 0 because
                    // both ends are equal.
                    _progressionBar.fillAmount = Mathf.InverseLerp(0, maxProgress, progress);

                    // objectiveComplete starts true, so this is just the mission runner's result;
                    // incomplete progress text turns red and complete text turns white.
                    objectiveComplete &= missions.IsComplete(playerGameStats, player, pEncounter, condition);
                    if (!objectiveComplete)
                    {
                        _progressionText.color = Color.red;
                    }
                    else
                    {
                        _progressionText.color = Color.white;
                    }
                }
            }
        }

		/// <summary>
		/// Swaps the reward icons for claimed icons. When no claimed icon is created, because the
		/// factory or list is missing or every type yields null, the reward root is hidden and the
		/// plain completed icon is shown instead.
		/// </summary>
		public void SetCompleted (List<RewardData> lRewardsData = null)
        {
			_rewardIconRoot.gameObject.SetActive(true);
			_completedIcon.SetActive(false);
			// Unity defers Destroy to the end of the frame, so childCount stays the same while
			// this loop runs by index.
			for (int iRewardIndex = 0; iRewardIndex < _rewardIconRoot.childCount; iRewardIndex++)
			{
				Transform rewardIcon = _rewardIconRoot.GetChild(iRewardIndex);
				if (rewardIcon != null)
				{
					Destroy(rewardIcon.gameObject);
				}
			}
			bool hideRewardRoot = true;
			RewardFactory rewardFactory = FindObjectOfType<RewardFactory>();
			if (rewardFactory != null && lRewardsData != null)
			{
				foreach (RewardData rewardData in lRewardsData)
				{
					GameObject rewardClaimedIcon = rewardFactory.CreateClaimedRewardIcon(rewardData.RewardType);
					if (rewardClaimedIcon != null)
					{
						hideRewardRoot = false;
						rewardClaimedIcon.transform.SetParent(_rewardIconRoot, false);
					}

				}
			}
			if (hideRewardRoot)
			{
				_rewardIconRoot.gameObject.SetActive(false);
				_completedIcon.SetActive(true);
			}
        }

        /// <summary>
        /// Stores new RewardData objects filled by CopyData and creates an unclaimed icon for each.
        /// A null list clears the stored rewards, so GetRewardsData then returns null.
        /// </summary>
        public void SetReward (List<RewardData> pRewardsData)
        {
            _completedIcon.SetActive(false);
            if (pRewardsData != null)
            {
                _rewardsData = new List<RewardData>();
                for (int rewardCounter = 0; rewardCounter < pRewardsData.Count; rewardCounter++)
                {
                    RewardData data = new RewardData();
                    data.CopyData(pRewardsData[rewardCounter]);
                    _rewardsData.Add(data);
                }
				RewardFactory rewardFactory = FindObjectOfType<RewardFactory>();
				foreach (RewardData rewardData in _rewardsData)
				{
					GameObject rewardNoClaimIcon = rewardFactory.CreateNotClaimedRewardIcon(rewardData.RewardType);
					if (rewardNoClaimIcon != null)
					{
						rewardNoClaimIcon.transform.SetParent(_rewardIconRoot, false);
                        // Only event score icons show a number, which is the amount after its
                        // modifier is applied.
                        if (rewardData.RewardType == RewardType.EventScore)
                        {
                            Planeswalker planeswalker = ApplicationContextProxy.UserProfile.CurrentPlaneswalker;
                            RewardModifierType modifierType = rewardData.Modifier;
                            int rewardAmount = rewardData.Amount;
                            switch (modifierType)
                            {
                                case RewardModifierType.Base:
                                    break;
                                case RewardModifierType.MultiplyByOpponentLevelDifference:
                                    ServiceResponseEventMatch match = ApplicationContextProxy.Encounter.Match;
                                    Planeswalker opponentPlaneswalker = Controller.GameController.Instance.GetAIPlayer().Player.Planeswalker;
                                    if (opponentPlaneswalker != null)
                                    {
                                        // The multiplier is the absolute level gap divided by the
                                        // interval, floored at 1. Levels 20 and 8 with interval 5
                                        // give 12 / 5 = 2, so the amount is doubled.
                                        int difference = Mathf.Abs(opponentPlaneswalker.Level - planeswalker.Level);
                                        int levelRange = rewardData.ModifierLevelRangeInterval;
                                        int targetReward = difference / levelRange;
                                        rewardAmount *= Mathf.Max(targetReward, 1);
                                    }

                                    break;
                                case RewardModifierType.MultiplyByLevelRange:
                                    int modifierLevelRangeInterval = rewardData.ModifierLevelRangeInterval;

                                    // Player level divided by the interval, floored at 1: level 23
                                    // with interval 10 multiplies by 2, and level 7 multiplies by
                                    // 1.
                                    int modifierCount = planeswalker.Level / modifierLevelRangeInterval;

                                    rewardAmount *= Mathf.Max(modifierCount, 1);
                                    break;
                                default:
                                    break;
                            }
                            rewardNoClaimIcon.GetComponentInChildren<Text>().text = rewardAmount.ToString();
                        }
					}
				}
                // With five or more icons, the cell width is cut to 80 percent, so a 100-wide cell
                // becomes 80 to fit the row.
                if (_rewardIconRoot.childCount >= 5)
                {
                    GridLayoutGroup gridLayout = _rewardIconRoot.GetComponent<GridLayoutGroup>();
                    if (gridLayout != null)
                    {
                        gridLayout.cellSize = new Vector2(gridLayout.cellSize.x * 0.8f, gridLayout.cellSize.y);
                    }
                }
            }
            else
            {
                _rewardsData = null;
            }
        }

        public void SetObjectiveFlagType(ObjectiveType objectiveType)
        {
        }
        
        public List<RewardData> GetRewardsData ()
        {
            return _rewardsData;
        }

        /// <summary>
        /// Rows hidden with SetActive(false) skip the animation entirely. Otherwise the icons
        /// switch to claimed and the coroutine waits for the completion tween to finish.
        /// </summary>
        public IEnumerator AnimateCompletion ()
        {
            if (gameObject.activeSelf)
            {
                RewardsData pRewardsData = new RewardsData();
                SetCompleted(_rewardsData);
                yield return StartCoroutine(_completionTween.PlayAndWait());
            }
        }

        public IEnumerator FadeIn()
        {
            if (gameObject.activeSelf)
            {
                yield return StartCoroutine(_fadeTween.PlayAndWait());
            }
        }

        /// <summary>
        /// The tween group is reversed to play backwards, then reversed again so the next FadeIn
        /// plays forward.
        /// </summary>
        public IEnumerator FadeOut()
        {
            if (gameObject.activeSelf)
            {
                _fadeTween.ReverseAll();
                yield return StartCoroutine(_fadeTween.PlayAndWait());
                _fadeTween.ReverseAll();
            }
        }

        /// <summary>
        /// Each node whose parsed color differs between the stored and current strings plays its
        /// unlock tween and takes the new color. The coroutine does not wait for those tweens and
        /// ends at once.
        /// </summary>
        public IEnumerator AnimateColorUnlock(Encounter encounter)
        {
            if (_previousEncounterColors != encounter.PlaneswalkerColors && encounter.PlaneswalkerColors != null)
            {
                List<Color> newColors = ManaUtilities.ColorsFromString(encounter.PlaneswalkerColors);
                List<Color> oldColors = ManaUtilities.ColorsFromString(_previousEncounterColors);
                for (int manaColorIndex = 0; manaColorIndex < _colorNodes.Count; manaColorIndex++)
                {
                    if (newColors[manaColorIndex] != oldColors[manaColorIndex])
                    {
                        _colorNodes[manaColorIndex].PlayColorUnlock();
                        _colorNodes[manaColorIndex].SetColor(newColors[manaColorIndex]);
                    }
                }
            }
            yield break;
        }
    }
}
