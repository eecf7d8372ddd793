/*
 * Drives the node screen of a timed event that has two kinds of encounter node: matchmaking team
 * nodes (PvP) and regular nodes (PvE), both built from the event's chapters. ShowFightingNodesList
 * stores the event, rebuilds every node view, shows the player's team, and starts two coroutines.
 * One refreshes the phase labels from the event's four dates; the other polls team scores from the
 * backend once the duel phase has begun. A node click is routed through GetNodeState to a
 * team-selection popup, a reminder, the depleted popup or the encounter screen, where the selected
 * deck is rebuilt if needed, sent with Service_AssignDeck and saved to per-event deck prefs.
 * Reminder popups checked on entry are remembered in PlayerPrefs per profile and event.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;
using MTGPQ.Service;
using MTGPQ;
using MTGPQ.Model;
using MTGPQ.Data;
using MTGPQ.View;
using MTGPQ.Events;
using MTGPQ.Context;
using Solmevio.Utils;
using MTGPQ.Utilities;
using Lorrorio.Localization;

namespace MTGPQ.Controller
{
	/// <summary>
	/// Builds on EventFightingNodeController. Fields and methods used here but not declared here,
	/// such as _eventEncounterController, _nodeViews, _mainMenuEventDispatcher, _nodeDepletedPopup,
	/// DoDeckAssign and m_bIsEditingDeck, come from that base class.
	/// </summary>
	public class EventDuelDecksNodeController : EventFightingNodeController
	{
		#region View
		[Header("View")]
		[SerializeField] protected GameObject m_pDuelDeckRoot;
		[SerializeField] protected GameObject m_pEventBlocker;

		/// <summary>
		/// One view per phase in order, so element 0 is phase 1. UpdatePhases marks each view as
		/// Past, Current or Future.
		/// </summary>
		[SerializeField] protected EventPhaseView[] m_vPhaseView;
		/// <summary>
		/// Title of phase 1, set once per ShowFightingNodesList call.
		/// </summary>
		[SerializeField] protected TextMeshProUGUI m_textPhase1;
		/// <summary>
		/// Countdown slot used before the event starts (time to phase 1) and during phase 1 (time
		/// to phase 2); hidden otherwise.
		/// </summary>
		[SerializeField] protected TextMeshProUGUI m_textPhase2Upcoming;
		/// <summary>
		/// Phase 2 label: a countdown during phase 1, a "started" text during phase 2, and the
		/// phase 3 name during phase 3.
		/// </summary>
		[SerializeField] protected TextMeshProUGUI m_textPhase2;
		/// <summary>
		/// Countdown to phase 3, shown only during phase 2.
		/// </summary>
		[SerializeField] protected TextMeshProUGUI m_textPhase3Upcoming;

		[Header("Other Controllers")]
		[IgnoreAutoReference]
		[SerializeField] private DeckBuildingEventDispatcher _deckBuildingEventDispatcher;

		/// <summary>
		/// Every node GameObject created by Pve_CreateNode and Pvp_CreateNode, kept so that
		/// ClearViews can destroy them.
		/// </summary>
		private readonly List<GameObject> m_lNodeViews = new List<GameObject>();
		/// <summary>
		/// PvP node views in creation order. Position i belongs to team i+1, which SetPvpTeam
		/// relies on; the same index picks the team planeswalker and progress slots in
		/// Pvp_CreateNode.
		/// </summary>
		protected readonly List<FightingNodesView> m_lPvpNode = new List<FightingNodesView>();
		
		protected Transform m_t;

		/// <summary>
		/// Set by ShowFightingNodesList and read by almost every other method here. UpdatePhases
		/// returns early while it is still null.
		/// </summary>
		private GameEvent m_pGameEvent;
		/// <summary>
		/// Written by UpdatePhases and true only during phase 3. SetWinningTeam reads it, so the
		/// score bar follows the latest phase refresh rather than the score poll.
		/// </summary>
		private bool m_bShowScoreBar = false;
		#endregion

		#region Methods
		/// <summary>
		/// Shows or hides the whole duel-deck root; does nothing if the root is not assigned.
		/// </summary>
		public void SetVisible(bool bEnable)
		{
			if (m_pDuelDeckRoot != null)
			{
				m_pDuelDeckRoot.SetActive(bEnable);
			}
		}

		/// <summary>
		/// Base views are cleared first, then every node object is destroyed. Pvp_ClearViews only
		/// drops the view references, because those objects were already destroyed through
		/// m_lNodeViews. Both refresh coroutines are stopped so that a later ShowFightingNodesList
		/// does not leave duplicate loops running.
		/// </summary>
		public override void ClearViews()
		{
			base.ClearViews();

			foreach (GameObject pView in m_lNodeViews)
			{
				Destroy(pView);
			}
			m_lNodeViews.Clear();

			Pvp_ClearViews();

			if(m_pCoroutineUpdatePhases != null)
			{
				StopCoroutine(m_pCoroutineUpdatePhases);
			}

			if(m_pCoroutineUpdateScores != null)
			{
				StopCoroutine(m_pCoroutineUpdateScores);
			}
		}

		/// <summary>
		/// The order of steps matters. The event is stored first because the coroutines and the
		/// reminder check read m_pGameEvent. Nodes are created in chapter order, then node-id
		/// order; ids with no encounter are skipped. SetPvpTeam runs only after every PvP view
		/// exists, because it switches those views on or off.
		/// </summary>
		public override void ShowFightingNodesList(GameEvent pGameEvent)
		{
			m_pGameEvent = pGameEvent;
			ClearViews();
			foreach (Chapter chapter in pGameEvent.Chapters)
			{
				foreach (string sNodeId in chapter.Nodes)
				{
					Encounter encounter = pGameEvent.GetEncounter(sNodeId);
					if (encounter != null)
					{
						if (encounter.IsMatchmakingOpponent())
						{
							Pvp_CreateNode(pGameEvent, encounter);
						}
						else
						{
							Pve_CreateNode(pGameEvent, encounter);
						}
					}
				}
			}
			// Shows only the player's team node, or the first node in its not-selected look when
			// the team is 0.
			SetPvpTeam(m_pGameEvent.GetTeam());

			// GetPhaseKey(1) yields the phase 1 name key, which fills the phase-name format before
			// the text is uppercased.
			SetTextPhase1(string.Format(Localization.GetString("Global_Event_K_Phase_Name"), Localization.GetString(GetPhaseKey(1))).ToUpper());
			m_pCoroutineUpdatePhases = StartCoroutine(CoroutineUpdatePhases());
			// The event's UpdateInterval is in seconds and is raised to at least 10 inside the
			// coroutine.
			m_pCoroutineUpdateScores = StartCoroutine(CoroutineUpdateScores(pGameEvent.UpdateInterval));

			// Reminder popups are only considered for events the profile has joined.
			ReminderPopup_Check();
		}

		/// <summary>
		/// Refreshes once right away, then every second. While the transition controller is not on
		/// the Fighting tab, it checks every frame and refreshes as soon as the tab comes back. The
		/// loop never ends on its own; ClearViews stops it.
		/// </summary>
		IEnumerator CoroutineUpdatePhases()
		{
			// A single WaitForSeconds is reused for every tick instead of being allocated each
			// loop.
			YieldInstruction pWaitInstruction = new WaitForSeconds(1f);
			
			UpdatePhases();
			while(true)
			{
				yield return pWaitInstruction;
				while (_eventEncounterController.TransitionController.GetTab() != (int)EventTransitionController.viewState.Fighting) 
				{
					yield return null;
				}
				UpdatePhases();
			}
		}
		
		/// <summary>
		/// The duel phase starts strictly after ExtraDate1, the same boundary that ends phase 1 in
		/// GetPhaseState.
		/// </summary>
		public static bool IsDuelPhaseStarted(GameEvent pGameEvent)
		{
			return NetworkTime.UtcTimestamp() > pGameEvent.ExtraDate1;
		}

		/// <summary>
		/// The boundaries are ordered as start, first extra date, second extra date, end.
		/// UpdatePhases reads the resulting index as 0 before the start, 1 to 3 inside a phase, and
		/// higher once the event has ended, and treats iRemaining as milliseconds until the next
		/// boundary.
		/// </summary>
		void GetPhaseState(out int iCurrentIndex, out long iRemaining)
		{
			List<long> lstEventDates = new List<long>()
			{
				m_pGameEvent.StartDate,
				m_pGameEvent.ExtraDate1,
				m_pGameEvent.ExtraDate2,
				m_pGameEvent.EndDate,
			};

			GameUtility.CalculateDateIndex(NetworkTime.UtcTimestamp(), lstEventDates, out iCurrentIndex, out iRemaining);
		}

		public void UpdatePhases()
		{
			if (m_pGameEvent == null)
			{
				return;
			}

			int iCurrentIndex;
			long iRemaining;
			GetPhaseState(out iCurrentIndex, out iRemaining);

			// Converts the date index into a view index. During phase 2 (index 2), view 1 is
			// Current, view 0 is Past and view 2 is Future. Before the start (index 0) the value
			// is -1, so every view is Future; after the end (index 4) it is 3, so every lower view
			// is Past.
			int iCurrentPhase = iCurrentIndex - 1;
			for (int i = 0; i < m_vPhaseView.Length; i++)
			{
				EventPhaseView pPhaseView = m_vPhaseView[i];
				if (pPhaseView != null)
				{
					if (i == iCurrentPhase)
					{
						pPhaseView.SetPhase(EventPhaseView.Phase.Current);
					}
					else if (i > iCurrentPhase)
					{
						pPhaseView.SetPhase(EventPhaseView.Phase.Future);
					}
					else
					{
						pPhaseView.SetPhase(EventPhaseView.Phase.Past);
					}
				}
			}
			
			// Both countdown labels are hidden first, because an empty phase key hides the label.
			// Only the branch below can turn the relevant one back on.
			SetTextPhaseUpcoming(m_textPhase2Upcoming, string.Empty, string.Empty, 0);
			SetTextPhaseUpcoming(m_textPhase3Upcoming, string.Empty, string.Empty, 0);

			// Default phase 2 label, a plain phase name, which stays in use before the start and
			// after the end.
			string sPhase2Key = string.Format(Localization.GetString("Global_Event_K_Phase_Name"), Localization.GetString(GetPhaseKey(2)));
			bool bShowScoreBar = false;

			// The time to phase 1 is shown in the same slot that later counts down to phase 2.
			if (iCurrentIndex == 0)
			{
				// Event hasn't started yet
				SetTextPhaseUpcoming(m_textPhase2Upcoming, "Global_Event_K_Phase_Next", GetPhaseKey(1), iRemaining);
			}
			else if (iCurrentIndex == 1)
			{
				// Phase 1
				SetTextPhaseUpcoming(m_textPhase2Upcoming, "Global_Event_K_Phase_Next", GetPhaseKey(2), iRemaining);
				// During phase 1 the phase 2 label becomes a countdown itself, and the null key
				// stops the final SetTextPhase2 from overwriting it.
				SetTextPhaseUpcoming(m_textPhase2, "Global_Event_K_Phase_StartsIn", GetPhaseKey(2), iRemaining);
				sPhase2Key = null;
			}
			else if (iCurrentIndex == 2)
			{
				// Phase 2
				sPhase2Key = string.Format(Localization.GetString("Global_Event_K_Phase_Started"), Localization.GetString(GetPhaseKey(2)));
				// Phase 2 has started, so the label switches to the "started" text and the
				// countdown moves to phase 3.
				SetTextPhaseUpcoming(m_textPhase3Upcoming, "Global_Event_K_Phase_Next", GetPhaseKey(3), iRemaining);
			}
			else if (iCurrentIndex == 3)
			{
				// Phase 3
				sPhase2Key = string.Format(Localization.GetString("Global_Event_K_Phase_Name"), Localization.GetString(GetPhaseKey(3)));
				// The score bar is shown only during phase 3, where the phase 2 slot shows the
				// phase 3 name.
				bShowScoreBar = true;
			}
			else
			{
				// Event ended
			}

			// Skipped only in phase 1, where the label already holds its countdown.
			if (sPhase2Key != null)
			{
				SetTextPhase2(sPhase2Key.ToUpper());
			}
			// Stored for SetWinningTeam, which runs from the score coroutine.
			m_bShowScoreBar = bShowScoreBar;
		}

		/// <summary>
		/// Hides the label on null or empty text; otherwise sets the text and shows it. A missing
		/// label is ignored.
		/// </summary>
		private void SetTextPhase(TextMeshProUGUI pTextMesh, string sText)
		{
			if (pTextMesh != null)
			{
				if (string.IsNullOrEmpty(sText))
				{
					pTextMesh.gameObject.SetActive(false);
				}
				else
				{
					pTextMesh.text = sText;
					pTextMesh.gameObject.SetActive(true);
				}
			}
		}

		/// <summary>
		/// Hides the label when the phase key is empty or no time is left, so passing an empty
		/// string and 0 acts as "hide". For example, iRemaining 90000 becomes a 1 min 30 s
		/// TimeSpan. GetTimeLeftString formats it, and the result fills argument {1} of the
		/// localized sLocKey, with the localized phase name as {0}.
		/// </summary>
		private void SetTextPhaseUpcoming(TextMeshProUGUI pTextMesh, string sLocKey, string sPhaseKey, long iRemaining)
		{
			if (pTextMesh != null)
			{
				if (string.IsNullOrEmpty(sPhaseKey) || iRemaining <= 0)
				{
					pTextMesh.gameObject.SetActive(false);
				}
				else
				{
					TimeSpan pTimeSpan = TimeSpan.FromMilliseconds(iRemaining);
					string sRemaining = GameUtility.GetTimeLeftString(pTimeSpan, true);
					string sText = string.Format(Localization.GetString(sLocKey), Localization.GetString(sPhaseKey), sRemaining);
					pTextMesh.text = sText;
					pTextMesh.gameObject.SetActive(true);
				}
			}
		}

		public void SetTextPhase1(string sText)
		{
			SetTextPhase(m_textPhase1, sText);
		}

		public void SetTextPhase2(string sText)
		{
			SetTextPhase(m_textPhase2, sText);
		}

		/// <summary>
		/// Appends the phase number to the name prefix, so 2 gives "Global_Event_K_Phase_Name2".
		/// The prefix without a number is a separate format key used around it.
		/// </summary>
		private string GetPhaseKey(int iPhase)
		{
			return string.Format("Global_Event_K_Phase_Name{0}", iPhase);
		}
		#endregion

		#region Update Scores
		/// <summary>
		/// Handles kept so that ClearViews can stop both loops.
		/// </summary>
		private Coroutine m_pCoroutineUpdatePhases;
		private Coroutine m_pCoroutineUpdateScores;

		[Header("View: PvE")]
		[SerializeField] protected Transform m_tNodesPve;

		[Header("View: PvP")]
		[SerializeField] protected Transform m_tNodesPvp;
		/// <summary>
		/// Slot i belongs to team i+1. Pvp_CreateNode fills it with the node's planeswalker and a
		/// click handler, and SetWinningTeam sets its winning flag.
		/// </summary>
		[SerializeField] protected EventPlaneswalkerView[] m_vTeamPlaneswalkers;
		[SerializeField] protected GameObject m_pScoreContent;
		/// <summary>
		/// Per-team fill bars, indexed by team minus one. Pvp_CreateNode colours them from team
		/// display data, and UpdateScores sets their fill.
		/// </summary>
		[SerializeField] protected UnityEngine.UI.Image[] m_vTeamProgress;
		[SerializeField] protected UnityEngine.UI.Image m_imageSerieIcon;
		/// <summary>
		/// Holds the last team-update coroutine started by Service_UpdateTeams.
		/// </summary>
		protected Coroutine m_pCurrentCoroutine;

		/// <summary>
		/// Scores already held by the event are drawn at once. The loop then waits frame by frame
		/// for the duel phase, and after that polls only while the Fighting tab is shown. Each poll
		/// waits for the backend request, redraws, and then sleeps for the interval in real time,
		/// so Time.timeScale does not stretch it.
		/// </summary>
		IEnumerator CoroutineUpdateScores(int iUpdateInterval)
		{
			// Update scores initially
			UpdateScores();

			while (!IsDuelPhaseStarted(m_pGameEvent))
			{
				yield return null;
			}

			// We don't want to update for low time intervals
			int iMinUpdateInterval = 10; // seconds
			// For example, an interval of 5 becomes 10, and 30 stays 30.
			iUpdateInterval = Mathf.Max(iMinUpdateInterval, iUpdateInterval);

			// Update score constantly
			while(true)
			{
				while (_eventEncounterController.TransitionController.GetTab() != (int)EventTransitionController.viewState.Fighting) 
				{
					yield return null;
				}

				// Waits until the request is finished; UpdateScores runs next whether or not the
				// request succeeded.
				yield return StartCoroutine(Service_GetScores());

				// Refresh scores
				UpdateScores();

				// Wait before polling the scores again. Don't spam the server!
				yield return new WaitForSecondsRealtime(iUpdateInterval);
			}
		}

		/// <summary>
		/// Teams are numbered from 1, and one score is drawn for each progress bar. When the event
		/// reports no teams, both bars sit at half and team 0 is passed on; team 0 maps to index
		/// -1, so no planeswalker is marked as winning.
		/// </summary>
		public void UpdateScores()
		{
			if (m_vTeamProgress == null)
			{
				return;
			}

			int iTeamCount = m_pGameEvent.GetTeamCount();
			if (iTeamCount > 0)
			{
				int iMaxTeams = m_vTeamProgress.Length;
				int iWinningTeam = m_pGameEvent.GetWinningTeam();

				for (int i = 1; i <= iMaxTeams; i++)
				{
					// The team score is used directly as the image fill amount.
					float fProgress = m_pGameEvent.GetTeamScore(i, true);
					SetTeamProgress(i, fProgress);
				}

				SetWinningTeam(iWinningTeam);
			}
			else
			{
				float fProgress = 0.5f;
				SetTeamProgress(1, fProgress);
				SetTeamProgress(2, fProgress);
				SetWinningTeam(0);
			}
		}
		#endregion

		#region Team Selection
		/// <summary>
		/// Team numbers start at 1 while the arrays start at 0; team 0, meaning no team, maps to -1
		/// and matches no slot.
		/// </summary>
		private int GetTeamIndex(int iTeam)
		{
			return iTeam - 1;
		}

		/// <summary>
		/// Follows the order of the event's Encounters list, not the chapter order used when nodes
		/// are built.
		/// </summary>
		private List<Encounter> GetPvpEncounters()
		{
			List<Encounter> lPvpEncounters = m_pGameEvent.Encounters.FindAll(obj => obj.IsMatchmakingOpponent());
			return lPvpEncounters;
		}

		/// <summary>
		/// Follows chapter and node order, skipping node ids without an encounter and every
		/// matchmaking encounter. The capacity of 2 is only an initial size.
		/// </summary>
		private List<Encounter> GetPveEncounters()
		{
			List<Encounter> lPveEncounters = new List<Encounter>(2);
			foreach (Chapter chapter in m_pGameEvent.Chapters)
			{
				foreach (string sNodeId in chapter.Nodes)
				{
					Encounter pEncounter = m_pGameEvent.GetEncounter(sNodeId);
					if (pEncounter != null && !pEncounter.IsMatchmakingOpponent())
					{
						lPveEncounters.Add(pEncounter);
					}
				}
			}
			return lPveEncounters;
		}

		/// <summary>
		/// Sends the chosen encounter's team and its opponent teams to the backend. The callback
		/// runs once the request has completed and re-reads the event's team to switch the visible
		/// PvP node.
		/// </summary>
		void OnConfirmSelectTeam(Encounter pSelectedEncounter)
		{
			if (pSelectedEncounter != null)
			{
				Service_UpdateTeams(pSelectedEncounter.GetTeam(), pSelectedEncounter.GetOpponentsTeams(), () =>
				{
					SetPvpTeam(m_pGameEvent.GetTeam());
				});
			}
			else
			{
				Debug.LogError("Nothing selected! can't proceed select team.");
			}
		}
		#endregion

		#region PVE
		/// <summary>
		/// Only encounters with a StaticPlaneswalker rule get a planeswalker. The owned copy with
		/// the rule's static id is preferred; otherwise a new instance is built from the static
		/// planeswalker database plus the rule's data. Without the rule it returns null.
		/// </summary>
		public static Planeswalker GetAutoAssignPlaneswalker(Encounter pEncounter)
		{
			Planeswalker pAssignedPlaneswalker = null;
			EncounterSpecialRuleData pPlaneswalkerRule = pEncounter.GetSpecialRuleByType(EncounterSpecialRulesType.StaticPlaneswalker);
			if (pPlaneswalkerRule != null)
			{
				pAssignedPlaneswalker = ApplicationContextProxy.UserProfile.Collection.GetPlaneswalkerByStaticId(pPlaneswalkerRule.Planeswalker.StaticId, false, false);
				if (pAssignedPlaneswalker == null)
				{
					// Non-owned planeswalker
					pAssignedPlaneswalker = new Planeswalker(ApplicationContextProxy.StaticDatabaseLocator.Get<IPlaneswalkerDatabase>().GetPlaneswalker(pPlaneswalkerRule.Planeswalker.StaticId), pPlaneswalkerRule.Planeswalker, false);
				}
			}
			return pAssignedPlaneswalker;
		}

		/// <summary>
		/// True when the encounter has no deck, has no planeswalker, or has a planeswalker whose Id
		/// does not parse as an integer. For example, "12" passes and "abc" forces a reassign; the
		/// parsed number itself is discarded.
		/// </summary>
		bool IsNodeNeedingReassign(Encounter pEncounter)
		{
			bool bReassign = false;
			if(pEncounter.SelectedDeck == null)
			{
				bReassign = true;
			}
			else if (pEncounter.SelectedPlaneswalker == null)
			{
				bReassign = true;
			}
			else if (pEncounter.SelectedPlaneswalker != null)
			{
				int iPwIndex = 0;
				if (!int.TryParse(pEncounter.SelectedPlaneswalker.Id, out iPwIndex))
				{
					bReassign = true;
				}
			}
			return bReassign;
		}

		/// <summary>
		/// Creates a generic fighting node under the PvE container, colours it from the encounter's
		/// mana colours, then picks one of three looks: an auto-assigned planeswalker, a
		/// not-yet-played preview, or a node already played with its own planeswalker.
		/// </summary>
		void Pve_CreateNode(GameEvent pGameEvent, Encounter pEncounter)
		{
			GameObject pDuelDecksNodeView = EventUIFactory.Instance.CreateFightingNodeView();
			m_lNodeViews.Add(pDuelDecksNodeView);
			pDuelDecksNodeView.transform.SetParent(m_tNodesPve);
			// SetParent without a second argument keeps the world transform, so position and scale
			// are reset to sit at the container origin at unit size.
			pDuelDecksNodeView.transform.localPosition = Vector3.zero;
			pDuelDecksNodeView.transform.localScale = Vector3.one;
			FightingNode pFightingNode = pGameEvent.GetFightingNode(pEncounter.Id);

			FightingNodesView pFightingNodeView = pDuelDecksNodeView.GetComponent<FightingNodesView>();
			pFightingNodeView.Node = pFightingNode;

			Planeswalker pAssignedPlaneswalker = GetAutoAssignPlaneswalker(pEncounter);
			
			{
				Color cRadialColor;
				// Mana colours come from the encounter entity's ElligibilityData component.
				List<ManaColor> eColors = pEncounter.Entity.GetComponent<ElligibilityData>().Color.ManaColors;
				List<Color> lColors = null;
				// With one colour the radial uses that card colour; with several it uses the
				// multicolour tint, but every colour still gets a mana icon below. With no
				// colours, the planeswalker's mana is used instead, and the radial takes its first
				// colour. Without either, the radial is white and no icons are made.
				if (eColors.Count > 0)
				{
					cRadialColor = ManaUtilities.GetCardColor(eColors[0]);
					if (eColors.Count > 1)
					{
						cRadialColor = ManaUtilities.Multicolor;
					}
					lColors = ManaUtilities.GetCardColors(eColors);
				}
				else if (pAssignedPlaneswalker != null)
				{
					lColors = ManaUtilities.GetCardColors(pAssignedPlaneswalker.Data.Mana);
					cRadialColor = lColors[0];

				}
				else
				{
					cRadialColor = Color.white;
				}

				pFightingNodeView.Radial.color = cRadialColor;
				if (lColors != null)
				{
					for (int i = 0; i < lColors.Count; i++)
					{
						InstantiateMana(lColors[i], pFightingNodeView);
					}
				}
			}
			// Puts the static deck on the encounter if it lacks a usable one, so that a later
			// click finds a deck to show.
			Pve_UpdateAssignedPlaneswalker(pEncounter);
			
			if (pAssignedPlaneswalker != null)
			{
				// This enounter has a planeswalker assigned
				pFightingNodeView.Background.color = Color.white;
				ArtManager.RequestRawImageSprite(pAssignedPlaneswalker.ArtMenu, pFightingNodeView.Background, ArtManager.GetPlaneswalkerArtPath(pAssignedPlaneswalker.Data.Series, pAssignedPlaneswalker.ArtMenu));
				pFightingNodeView.PlaneswalkerLevel.text = string.Format(Localization.GetString("General_Level"), pAssignedPlaneswalker.Level);

				if (pFightingNode != null)
				{
					pFightingNodeView.SetFightLeftCount(pFightingNode.FightLeft);
					// The radial shows the share of fights left; for example, 2 left of 5 gives
					// 0.4.
					pFightingNodeView.Radial.fillAmount = (float)pFightingNode.FightLeft / (float)pFightingNode.FightMax;
				}
				else
				{
					pFightingNodeView.ChargeCounter.SetActive(false);
					pFightingNodeView.Radial.fillAmount = 1;
				}
			}
			else if (pFightingNode == null)
			{
				// This encounter hasn't been assigned, create preview as if it has
				pFightingNodeView.Background.color = pFightingNodeView.Radial.color;
				// The preview has no level text and no charge counter, and uses the radial colour
				// as a plain background.
				pFightingNodeView.PlaneswalkerLevel.text = string.Empty;
				pFightingNodeView.ChargeCounter.SetActive(false);
				pFightingNodeView.Radial.fillAmount = 1;
			}
			else
			{
				// This encounter has already been completed once
				pFightingNodeView.Background.color = Color.white;

				// A played node uses the planeswalker stored on the fighting node, not the
				// auto-assigned one, which is null here.
				pAssignedPlaneswalker = pFightingNode.AssignedPlaneswalker;
				ArtManager.RequestRawImageSprite(pAssignedPlaneswalker.ArtMenu, pFightingNodeView.Background, ArtManager.GetPlaneswalkerArtPath(pAssignedPlaneswalker.Data.Series, pAssignedPlaneswalker.ArtMenu));
				pFightingNodeView.PlaneswalkerLevel.text = string.Format(Localization.GetString("General_Level"), pAssignedPlaneswalker.Level);

				pFightingNodeView.SetFightLeftCount(pFightingNode.FightLeft);
				pFightingNodeView.Radial.fillAmount = 1;
			}

			// PvE nodes never show the lock overlay.
			pFightingNodeView.LockRoot.gameObject.SetActive(false);
			Pve_AddListenerToNodeView(pFightingNodeView, pEncounter, pGameEvent);

			// Show completed objectives
			if(pFightingNodeView.CompletedObjectives != null)
			{
				// Shown only when the view has an objectives widget: the total and completed
				// counts come from the encounter.
				pFightingNodeView.CompletedObjectives.gameObject.SetActive(true);
				pFightingNodeView.CompletedObjectives.SetTotal(pEncounter.ObjectiveCount);
				pFightingNodeView.CompletedObjectives.SetCompletedCount(pEncounter.CompletedObjectiveCount);
			}
		}

		/// <summary>
		/// Applies only to encounters with a StaticDeck rule, and only when IsNodeNeedingReassign
		/// says so. A fresh deck is built from the rule and given the auto-assigned planeswalker,
		/// which may be null. Cards missing from the profile's owned cards map go to the deck's
		/// Wishlist. The deck is then assigned on the event locally; no backend call is made here.
		/// </summary>
		void Pve_UpdateAssignedPlaneswalker(Encounter pEncounter)
		{
			Planeswalker pPlaneswalker = GetAutoAssignPlaneswalker(pEncounter);
			EncounterSpecialRuleData pSpecialStaticDeck = pEncounter.GetSpecialRuleByType(EncounterSpecialRulesType.StaticDeck);
			if (pSpecialStaticDeck != null)
			{
				bool bReassign = IsNodeNeedingReassign(pEncounter);
				if (bReassign)
				{
					Deck pStaticDeck = GameContext.CreateStaticDeck(pSpecialStaticDeck);

					pStaticDeck.SetPlaneswalker(pPlaneswalker);
					foreach(string sCard in pStaticDeck.Cards)
					{
						bool bOwned = false;
						if(ApplicationContextProxy.UserProfile.Collection.OwnedCardsMap.ContainsKey(sCard))
						{
							bOwned = true;
						}

						if(!bOwned)
						{
							pStaticDeck.Wishlist.Add(sCard);
						}
					}
					pEncounter.GameEvent.AssignDeck(pEncounter, pStaticDeck, pPlaneswalker);
				}
			}
		}

		void Pve_AddListenerToNodeView(FightingNodesView view, Encounter pEncounter, GameEvent gameEvent)
		{
			// Existing listeners are removed first so that rebuilding a node does not stack click
			// handlers.
			view.MainButton.onClick.RemoveAllListeners();
			view.MainButton.onClick.AddListener(() => Pve_OnNodeClick(pEncounter, gameEvent));
		}

		/// <summary>
		/// Ignored unless the profile has joined the event and the event is ongoing. The static
		/// deck is refreshed before the encounter screen opens, and the callback given to that
		/// screen opens the deck viewer.
		/// </summary>
		void Pve_OnNodeClick (Encounter pEncounter, GameEvent gameEvent)
		{
			if(ApplicationContextProxy.UserProfile.JoinedEvents.Contains(gameEvent) && gameEvent.IsOnGoing())
			{
				Encounter pLocalEncounter = pEncounter;
				Pve_UpdateAssignedPlaneswalker(pEncounter);
				_eventEncounterController.ShowEncounter(pLocalEncounter, null, gameEvent, (fn, ge) => Pve_DoShowDeck(pLocalEncounter, gameEvent, null));
			}
		}

		/// <summary>
		/// Only an encounter with a StaticDeck rule and a selected deck opens the deck screen,
		/// read-only with editing, renaming and selecting turned off. Any other encounter ends the
		/// coroutine at once.
		/// </summary>
		IEnumerator Pve_DoShowDeck(Encounter encounter, GameEvent gameEvent, Action<Encounter> onAssign)
		{
			PreFightStateParameters parameters = new PreFightStateParameters()
			{
				Encounter = encounter, 
				GameEvent = gameEvent
			};
			EncounterSpecialRuleData pSpecialStaticDeck = encounter.GetSpecialRuleByType(EncounterSpecialRulesType.StaticDeck);
			Deck pDeck = null;
			if (pSpecialStaticDeck != null)
			{
				pDeck = encounter.SelectedDeck;
			}
			if (pDeck == null)
			{
				yield break;
			}
			int iDeckCardCount = pDeck.Cards.Count + (pDeck.Wishlist == null ? 0 : pDeck.Wishlist.Count);

			_mainMenuEventDispatcher.Parameter = new DeckEditStateParameters()
			{
				Deck = pDeck,
				CanEditDeck = false,
				CanRename = false,
				InitialState = DeckEditController.EditState.ViewDeck,
				ExitOnSave = false,
				CanSelect = false
			};
			_mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.DeckEdit);
			yield break;
		}
		#endregion

		#region PVP
		/// <summary>
		/// Only forgets the view references; the GameObjects are destroyed through m_lNodeViews in
		/// ClearViews.
		/// </summary>
		void Pvp_ClearViews()
		{
			m_lPvpNode.Clear();
		}

		/// <summary>
		/// The node index is the count before this view is added, so the first PvP node gets index
		/// 0 and is matched with team 1's planeswalker and progress slots.
		/// </summary>
		void Pvp_CreateNode(GameEvent pGameEvent, Encounter pEncounter)
		{
			GameObject pDuelDecksNodeView = EventUIFactory.Instance.CreateDuelDecksNodeView();
			m_lNodeViews.Add(pDuelDecksNodeView);

			int iNodeIndex = m_lPvpNode.Count;

			// Passing false keeps the prefab's local position, rotation and scale under the PvP
			// container.
			pDuelDecksNodeView.transform.SetParent(m_tNodesPvp, false);

			// The series icon is shared, so each PvP node of the same event sets the same sprite.
			if (pGameEvent.SerieType != ESeriesType.None && m_imageSerieIcon != null)
			{
				m_imageSerieIcon.sprite = IconFactory.Instance.GetSpriteForSerie(pGameEvent.SerieType);
			}

			FightingNode pFightingNode = pGameEvent.GetFightingNode(pEncounter.Id);

			FightingNodesView pFightingNodeView = pDuelDecksNodeView.GetComponent<FightingNodesView>();
			m_lPvpNode.Add(pFightingNodeView);
			// Also registered in the base class's node view list.
			_nodeViews.Add(pFightingNodeView);
			pFightingNodeView.Node = pFightingNode;

			Planeswalker pAssignedPlaneswalker = GetAutoAssignPlaneswalker(pEncounter);
			// Only a node with a static planeswalker gets art, a charge counter, a click handler
			// and a deck assignment.
			if (pAssignedPlaneswalker != null)
			{
				// This enounter has a planeswalker assigned
				pFightingNodeView.Background.color = Color.white;
				ArtManager.RequestRawImageSprite(pAssignedPlaneswalker.ArtMenu, pFightingNodeView.Background, ArtManager.GetPlaneswalkerArtPath(pAssignedPlaneswalker.Data.Series, pAssignedPlaneswalker.ArtMenu));

				 // Pvp node must have a reference to fighting node to update
				if (pFightingNode != null)
				{
					pFightingNodeView.SetFightLeftCount(pFightingNode.FightLeft);
					pFightingNodeView.Radial.fillAmount = 1;
					pFightingNodeView.ChargeCounter.SetActive(true);
				}
				else
				{
					pFightingNodeView.ChargeCounter.SetActive(false);
					pFightingNodeView.Radial.fillAmount = 1;
				}

				pFightingNodeView.MainButton.onClick.RemoveAllListeners();
				// The node button does nothing until the player has a team. The team planeswalker
				// view set up below has no such check, so it can still open team selection.
				pFightingNodeView.MainButton.onClick.AddListener(() =>
				{
					if (pGameEvent.GetTeam() != 0)
					{
						Pvp_OnNodeClick(pEncounter, pGameEvent);
					}
				});
				Pvp_UpdateAssignedPlaneswalker(pEncounter);
			}

			if (m_vTeamPlaneswalkers != null &&
				iNodeIndex >= 0 &&
				iNodeIndex < m_vTeamPlaneswalkers.Length)
			{
				EventPlaneswalkerView pEventPlaneswalkerView = m_vTeamPlaneswalkers[iNodeIndex];
				// The planeswalker here may be null when the encounter has no StaticPlaneswalker
				// rule.
				pEventPlaneswalkerView.SetPlaneswalker(pAssignedPlaneswalker);
				pEventPlaneswalkerView.SetOnClick(() =>
				{
					Pvp_OnNodeClick(pEncounter, pGameEvent);
				});

				if (pEncounter.Unlocked)
				{
					pEventPlaneswalkerView.SetEnabled(true);
				}
				else
				{
					pEventPlaneswalkerView.SetEnabled(false);
					Encounter pUnlockingEncounter = pGameEvent.GetUnlockingEncounter(pEncounter.Id);
					if (pUnlockingEncounter != null)
					{
						// A locked slot shows the work still needed on its unlocking encounter.
						// For example, 1 of 4 objectives done gives a disabled progress of 0.75.
						float fDisabledProgress = ((float)pUnlockingEncounter.CompletedObjectiveCount / (float)pUnlockingEncounter.ObjectiveCount);
						pEventPlaneswalkerView.SetDisabledProgress(1.0f - fDisabledProgress);
					}
				}
			}
			
			if (m_vTeamProgress != null &&
				iNodeIndex >= 0 &&
				iNodeIndex < m_vTeamProgress.Length)
			{
				Image pTeamProgress = m_vTeamProgress[iNodeIndex];
				if (pTeamProgress != null)
				{
					// The team colour for this bar comes from the display data at the same index
					// as the node.
					TeamDisplayData pDisplayData = pGameEvent.GetTeamDisplayData(iNodeIndex);
					if (pDisplayData != null)
					{
						pTeamProgress.color = pDisplayData.TeamColor.ToColor();
					}
					else
					{
						Debug.LogError("must have a team display data!");
					}
				}
			}
		}

		/// <summary>
		/// Does nothing without a static planeswalker. When the encounter has no deck, or its deck
		/// has no source, the deck info saved for this event, encounter and planeswalker is loaded,
		/// or created with a new source id. A new deck is built from that info, or the selected one
		/// is reused, and is made its own source with the link restored. Otherwise the selected
		/// deck is reused only when IsNodeNeedingReassign asks for it. A reassigned deck is set on
		/// the event, and the planeswalker is copied onto the fighting node if one exists.
		/// </summary>
		void Pvp_UpdateAssignedPlaneswalker(Encounter pEncounter)
		{
			Planeswalker pPlaneswalker = GetAutoAssignPlaneswalker(pEncounter);
			if (pPlaneswalker == null)
			{
				return;
			}
			bool bReassign = false;
			Deck pDeck = null;
			if( pEncounter.SelectedDeck == null || !pEncounter.SelectedDeck.DeckHasSource )
			{
				// Grab the deck from preferences

				UserEventDecks pDecks = ApplicationContextProxy.UserProfile.EventDecks;
				
				DeckInfo pDeckInfo = pDecks.GetDeck(m_pGameEvent, pEncounter.Id, pPlaneswalker.StaticId);

				if (pDeckInfo == null)
				{
					pDeckInfo = UserEventDecks.CreateInfo(pPlaneswalker.StaticId);
					// A freshly created info gets a new GUID as its source deck id.
					pDeckInfo.SourceDeckId = Guid.NewGuid().ToString();
				}
	
				if (pEncounter.SelectedDeck == null)
				{
					// Make the deck
					pDeck = new Deck(new Entity( Guid.NewGuid() ), pDeckInfo);
				}
				else
				{
					pDeck = pEncounter.SelectedDeck;
				}

				pDeck.OverrideSourceDeck(pDeck);
				pDeck.RestoreSourceLink();

				bReassign = true;
			}
			else
			if (IsNodeNeedingReassign(pEncounter))
			{
				bReassign = true;
				pDeck = pEncounter.SelectedDeck;
			}

	
			if (bReassign && pDeck != null)
			{
				pEncounter.GameEvent.AssignDeck(pEncounter, pDeck, pPlaneswalker);

				FightingNode pNode = pEncounter.GameEvent.GetFightingNode(pEncounter.Id);
				if(pNode != null)
				{
					pNode.AssignedPlaneswalker = pPlaneswalker;
				}
			}
		}

		/// <summary>
		/// Ignored unless the profile has joined the event and the event is ongoing. The deck
		/// assignment is refreshed first, then the click is routed by node state. Locked only logs.
		/// NotInTeam opens team selection only while the player has no team. NotStarted opens team
		/// selection or, for a player who has a team, the current-team reminder. ReadyToPlay opens
		/// the encounter, and NeedRefill shows the depleted popup.
		/// </summary>
		void Pvp_OnNodeClick(Encounter pEncounter, GameEvent gameEvent)
		{
			if (ApplicationContextProxy.UserProfile.JoinedEvents.Contains(gameEvent) && gameEvent.IsOnGoing())
			{
				Pvp_UpdateAssignedPlaneswalker(pEncounter);

				NodeState eState = GetNodeState(pEncounter);
			
				if(eState == NodeState.Locked)
				{
					Debug.Log("objective not completed yet");
				}
				else if (eState == NodeState.NotInTeam)
				{
					if (gameEvent.GetTeam() == 0)
					{
						ShowDuelDeckTeamSelectTeam(pEncounter, OnConfirmSelectTeam);
					}
				}
				else if (eState == NodeState.NotStarted)
				{
					if (gameEvent.GetTeam() == 0)
					{
						ShowDuelDeckTeamSelectTeam(pEncounter, OnConfirmSelectTeam);
					}
					else
					{
						Reminder_ShowCurrentTeam();
					}
				}
				else if (eState == NodeState.ReadyToPlay)
				{
					StartCoroutine(ShowEncounter(gameEvent, pEncounter));
				}
				else if (eState == NodeState.NeedRefill)
				{
					if (_nodeDepletedPopup != null)
					{
						_nodeDepletedPopup.SetActive(true);
					}
				}
			}
		}

		/// <summary>
		/// Result of GetNodeState, which picks exactly one of these for a PvP node.
		/// </summary>
		public enum NodeState
		{
			Locked,
			NotInTeam,
			NotStarted,
			ReadyToPlay,
			NeedRefill
		}
		/// <summary>
		/// Checks run in order. A locked encounter is always Locked; before the duel phase every
		/// unlocked node is NotStarted. After that, a team mismatch, including a player with team
		/// 0, gives NotInTeam. On a match, the node is NeedRefill when its fighting node has no
		/// fights left, and ReadyToPlay otherwise or when no fighting node exists yet. For example:
		/// unlocked, duel started, player team 2, encounter team 2, FightLeft 0 gives NeedRefill.
		/// </summary>
		public static NodeState GetNodeState(Encounter pEncounter)
		{
			NodeState eState = NodeState.ReadyToPlay;
			if (!pEncounter.Unlocked)
			{
				eState = NodeState.Locked;
			}
			else
			{
				GameEvent pGameEvent = pEncounter.GameEvent;
				if (IsDuelPhaseStarted(pGameEvent))
				{
					if (pGameEvent.GetTeam() == pEncounter.GetTeam())
					{
						FightingNode pFightingNode = pGameEvent.GetFightingNode(pEncounter.Id);
						if (pFightingNode != null)
						{
							if(pFightingNode.FightLeft > 0)
							{
								eState = NodeState.ReadyToPlay;
							}
							else
							{
								eState = NodeState.NeedRefill;
							}
						}
						else
						{
							eState = NodeState.ReadyToPlay;
						}
					}
					else
					{
						eState = NodeState.NotInTeam;
					}
				}
				else
				{
					eState = NodeState.NotStarted;
				}
			}
			return eState;
		}

		/// <summary>
		/// Shows only the node at index team minus one, hiding its not-selected content and showing
		/// its charge counter. For example, team 2 leaves only m_lPvpNode[1] visible. With team 0
		/// no index matches, so the first node is shown afterwards in its not-selected look with a
		/// full radial and no counter.
		/// </summary>
		private void SetPvpTeam(int iTeam)
		{
			int iIndex = GetTeamIndex(iTeam);

			for (int i = 0; i < m_lPvpNode.Count; i++)
			{
				bool bIsMyTeam = iIndex == i;
				FightingNodesView pFightingNodeView = m_lPvpNode[i];
				pFightingNodeView.gameObject.SetActive(bIsMyTeam);

				if(bIsMyTeam)
				{
					if(pFightingNodeView.ContentNotSelected != null)
					{
						pFightingNodeView.ContentNotSelected.SetActive(false);
					}

					if(pFightingNodeView.ChargeCounter != null)
					{
						pFightingNodeView.ChargeCounter.SetActive(true);
					}
				}
			}

			if (iTeam == 0)
			{
				FightingNodesView pFightingNodeView = m_lPvpNode[0];
				if(pFightingNodeView.ContentNotSelected != null)
				{
					pFightingNodeView.ContentNotSelected.SetActive(true);
				}

				if(pFightingNodeView.ChargeCounter != null)
				{
					pFightingNodeView.ChargeCounter.SetActive(false);
				}

				if(pFightingNodeView.Radial != null)
				{
					pFightingNodeView.Radial.fillAmount = 1;
				}

				pFightingNodeView.gameObject.SetActive(true);
			}
		}

		/// <summary>
		/// Teams outside the bar array are ignored; for example, team 3 with two bars does nothing.
		/// </summary>
		private void SetTeamProgress(int iTeam, float fProgress)
		{
			int iIndex = GetTeamIndex(iTeam);
			if (iIndex < 0 || iIndex >= m_vTeamProgress.Length)
			{
				return;
			}
			m_vTeamProgress[iIndex].fillAmount = fProgress;
		}

		/// <summary>
		/// While the score bar is shown (phase 3), no planeswalker is marked as winning; otherwise
		/// only the winning team's slot is. The score content is visible exactly when the score bar
		/// flag is set.
		/// </summary>
		private void SetWinningTeam(int iTeam)
		{
			int iIndex = GetTeamIndex(iTeam);
			for (int i = 0; i < m_vTeamPlaneswalkers.Length; i++)
			{
				if(m_bShowScoreBar)
				{
					m_vTeamPlaneswalkers[i].SetWinning(false);
				}
				else
				{
					m_vTeamPlaneswalkers[i].SetWinning(i == iIndex);
				}
			}

			if ( m_pScoreContent != null )
			{
				m_pScoreContent.SetActive(m_bShowScoreBar);
			}
		}

		/// <summary>
		/// Dereferences the encounter's SelectedDeck, so one must be set. The deck is rebuilt when
		/// it is empty or holds any card not in the owned cards map. A rebuild clears the deck and,
		/// when the EventDeckAssigned rule names a box in Extra, refills it from that box's
		/// boosters. The deck is then sent to the backend and, through OnSelectDeck, stored in
		/// prefs.
		/// </summary>
		private IEnumerator UpdateAssignedDeck(GameEvent gameEvent, Encounter pEncounter)
		{
			bool bNeedToAssignDeck = true;
			bool bNeedToInitDeck = false;

			Deck pDeck = pEncounter.SelectedDeck;

			if (pDeck.Cards.Count == 0)
			{
				bNeedToInitDeck = true;
			}
			else
			{
				bNeedToInitDeck = false;
				foreach (string sCardId in pDeck.Cards)
				{
					if (!ApplicationContextProxy.UserProfile.Collection.OwnedCardsMap.ContainsKey(sCardId))
					{
						bNeedToInitDeck = true;
						break;
					}
				}
			}

			if (bNeedToInitDeck)
			{
				pDeck.Clear();
				// Without this rule the cleared deck stays empty.
				EncounterSpecialRuleData pDeckData = pEncounter.GetSpecialRuleByType(EncounterSpecialRulesType.EventDeckAssigned);
				if (pDeckData != null)
				{
					List<string> lCardIds = null;
					if (!string.IsNullOrEmpty(pDeckData.Extra))
					{
						lCardIds = new List<string>();
						Entity pBoxEntity = ApplicationContextProxy.StaticDatabaseLocator.Get<IBoxDatabase>().GetBox(pDeckData.Extra);
						if (pBoxEntity != null)
						{
							BoxProductData pBoxData = pBoxEntity.GetComponent<BoxProductData>();
							if(pBoxData != null)
							{
								IBoosterDatabase pBoosterDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<IBoosterDatabase>();

								// Card ids are collected box by box and weight by weight, in the
								// order of the box's booster list and each booster's weights.
								foreach (string sBoosterId in pBoxData.Boosters)
								{
									Entity pBoosterEntity = pBoosterDatabase.GetBooster(sBoosterId);
									if(pBoosterEntity != null)
									{
										BoosterProductData pBoosterData = pBoosterEntity.GetComponent<BoosterProductData>();
										foreach (CardWeightData pCardWeight in pBoosterData.Weights)
										{
											// Once kMaxCardsInDeck ids are collected, every
											// further weight only logs a warning, so the deck
											// keeps the first ids in box and booster order.
											if(lCardIds.Count >= Constants.kMaxCardsInDeck)
											{
												Debug.LogWarning("Limit of " + Constants.kMaxCardsInDeck + " cards exceeded when auto assign event deck.");
											}
											else
											{
												lCardIds.Add(pCardWeight.CardId);
											}
										}
									}
								}
							}
						}
					}

					// The list stays null when Extra is empty, which also leaves the deck empty.
					if (lCardIds != null)
					{
						foreach (string sCardId in lCardIds)
						{
							pDeck.AddCard(sCardId);
						}
					}
				}
			}
			if (bNeedToAssignDeck)
			{
				// OnSelectDeck runs only after the backend request has finished.
				yield return StartCoroutine(Service_AssignDeck(gameEvent, pEncounter, pDeck));
				OnSelectDeck(pDeck, pEncounter);
			}
			yield break;
		}

		/// <summary>
		/// The deck is normalized and sent before the fighting node is read and the encounter
		/// screen opens.
		/// </summary>
		private IEnumerator ShowEncounter(GameEvent gameEvent, Encounter pEncounter)
		{
			yield return StartCoroutine(UpdateAssignedDeck(gameEvent, pEncounter));

			FightingNode node = gameEvent.GetFightingNode(pEncounter.Id);

			DoShowEncounter(pEncounter, node, gameEvent);

			yield break;
		}

		/// <summary>
		/// For PvP, the encounter screen's callback runs the deck assignment flow below.
		/// </summary>
		protected override void DoShowEncounter(Encounter encounter, FightingNode fightingNode, GameEvent gameEvent)
		{
			_eventEncounterController.ShowEncounter(encounter, fightingNode, gameEvent, (fn, ge) => Pvp_DoDeckAssign(fn, encounter, ge));
		}

		/// <summary>
		/// After the base class's deck assignment, the deck is checked again against the collection
		/// and resent.
		/// </summary>
		private IEnumerator Pvp_DoDeckAssign(FightingNode fightingNode, Encounter encounter, GameEvent gameEvent)
		{
			yield return StartCoroutine(DoDeckAssign(fightingNode, encounter, gameEvent, null));
			yield return StartCoroutine(UpdateAssignedDeck(gameEvent, encounter));
		}

		private IEnumerator Pvp_DoDeckAssign_(Encounter encounter, GameEvent gameEvent, Action<Encounter> onAssign)
		{
			Debug.Log("Assign PVP");

			FightingNode pFightingNode = gameEvent.GetFightingNode(encounter.Id);

			PreFightStateParameters parameters = new PreFightStateParameters()
			{
				Encounter = encounter, 
				GameEvent = gameEvent
			};	

			Deck deck = encounter.SelectedDeck;

			_mainMenuEventDispatcher.Parameter = new DeckEditStateParameters()
			{
				Deck = deck,
				CanEditDeck = true,
				CanRename = false,
				InitialState = DeckEditController.EditState.ViewDeck,
				ExitOnSave = false,
				CanSelect = true,
				OnSelected = (forTransfer, edited) =>
				{
					Debug.Log("On Select");
					StartCoroutine(SaveDeck(deck, encounter));
				},
				OnSave = () =>
				{
					Debug.Log("On Save");
				},
				SelectOnSave = true
			};
			_mainMenuEventDispatcher.TriggerEvent(MainMenuEvents.DeckEdit);
			yield return null;
		}

		/// <summary>
		/// Sends the deck for this encounter to the backend, then writes its cards to prefs through
		/// OnSelectDeck.
		/// </summary>
		private IEnumerator SaveDeck(Deck newDeck, Encounter pEncounter)
		{
			yield return StartCoroutine(Service_AssignDeck(m_pGameEvent, pEncounter, newDeck));
			OnSelectDeck(newDeck, pEncounter);
		}
		
		/// <summary>
		/// Saves the cards only when the deck and its source are both event decks and the source
		/// link is intact. The entry is keyed by event, encounter and the selected planeswalker's
		/// static id, which therefore must be set.
		/// </summary>
		private void OnSelectDeck(Deck newDeck, Encounter pEncounter)
		{
			bool bUpdateDeck = newDeck.IsEventDeck &&
							  !newDeck.IsSourceLinkBroken &&
							  newDeck.SourceDeck.IsEventDeck;

			if (bUpdateDeck)
			{	// Overwrites whatever data persisted per event in the device prefs, if any
				ApplicationContextProxy.UserProfile.EventDecks.SetDeck(m_pGameEvent, pEncounter.Id, pEncounter.SelectedPlaneswalker.StaticId, newDeck.Cards);
				ApplicationContextProxy.UserProfile.PersistEventDecks();
			}
		}

		/// <summary>
		/// Calls to this method are dropped unless UNITY_EDITOR is defined. The try block swallows
		/// any exception from logging, such as a missing planeswalker.
		/// </summary>
		[System.Diagnostics.Conditional("UNITY_EDITOR")]
		public static void PrintDebug(Deck pDeck, Encounter pEncounter)
		{
			string[] arrTrace = StackTraceUtility.ExtractStackTrace().Split('\n');
			string sCurrentMethod = arrTrace[1];
			int iStart = sCurrentMethod.IndexOf(':') + 1;
			string sMethodName = sCurrentMethod.Substring(iStart, sCurrentMethod.IndexOf('(') - iStart);

			try
			{
				Debug.LogFormat("Encounter {0}, pw id: {1}", pEncounter.Id, pEncounter.SelectedPlaneswalker.Id);
			}
			catch (Exception)
			{
			}
		}
		#endregion

		#region Reminder

		/// <summary>
		/// Stored as JSON through JsonUtility, which serializes these public fields.
		/// m_lUnlockedEncounter gains one entry per PvP encounter seen. m_bUnlockedEncounter is a
		/// single flag, so at most one unlock popup is shown; m_bDuelStarted records that the
		/// duel-start reminder was handled.
		/// </summary>
		[Serializable]
		class ReminderState
		{
			public List<bool> m_lUnlockedEncounter;
			public bool m_bUnlockedEncounter = false;
			public bool m_bDuelStarted = false;

			public ReminderState()
			{
				m_lUnlockedEncounter = new List<bool>();
			}
		}

		/// <summary>
		/// Combines profile id, event id and a fixed suffix, so every profile and event keeps its
		/// own reminder state.
		/// </summary>
		private string GetPrefsKey()
		{
			return string.Format("{0}.{1}.{2}", ApplicationContextProxy.UserProfile.ProfileId, m_pGameEvent.Id, "Reminders");
		}

		/// <summary>
		/// Deletes the stored reminder state for this profile and event, so its reminders count as
		/// not yet shown.
		/// </summary>
		void ClearPrefsKeys()
		{
			PlayerPrefs.DeleteKey(GetPrefsKey());
		}

		/// <summary>
		/// Reminders are checked only for events the profile has joined.
		/// </summary>
		private void ReminderPopup_Check()
		{
			if (ApplicationContextProxy.UserProfile.JoinedEvents.Contains(m_pGameEvent))
			{
				CheckPopups();
			}
		}

		/// <summary>
		/// Loads the saved state, or starts a fresh one when nothing can be read, shows at most one
		/// reminder, then writes the state back.
		/// </summary>
		void CheckPopups()
		{
			string sPrefsKey = GetPrefsKey();
			string sReminderJson = PlayerPrefs.GetString(sPrefsKey);
			ReminderState pState = JsonUtility.FromJson<ReminderState>(sReminderJson);

			if (pState == null)
			{
				pState = new ReminderState();
			}

			bool bDuelStarted = IsDuelPhaseStarted(m_pGameEvent);
			// The duel-start reminder is shown once. A player in a team sees the current-team
			// reminder; a player without a team sees team selection if any PvP encounter is
			// unlocked, or the PvE reminder otherwise.
			if (bDuelStarted)
			{
				if (pState.m_bDuelStarted)
				{
					// Already reminded that the duel started
				}
				else
				{
					pState.m_bDuelStarted = true;

					int iTeam = m_pGameEvent.GetTeam();
					List<Encounter> lPvp = GetPvpEncounters();
					if (iTeam > 0)
					{
						// In a team, show reminder for pvp node
						Reminder_ShowCurrentTeam();
					}
					else
					{
						// Show PVE after pvp node
						bool bAnySelected = false;
						// True when any PvP encounter is unlocked.
						bAnySelected = lPvp.Find(obj => obj.Unlocked) != null;

						if (bAnySelected)
						{
							ShowDuelDeckTeamSelectTeam(null, OnConfirmSelectTeam);
						}
						else
						{
							Reminder_ShowCurrentPveNodes();
						}
					}
				}
			}
			else
			{
				// Show encounter unlocked reminders
				List<Encounter> lPvpNode = GetPvpEncounters();
				// Before the duel, the list is padded with one false per PvP encounter. The first
				// unlocked encounter triggers the unlock popup and sets the flag, after which
				// every later encounter, in this and all later checks, is skipped.
				for (int i = 0; i < lPvpNode.Count; i++)
				{
					if (pState.m_lUnlockedEncounter.Count == i)
					{
						pState.m_lUnlockedEncounter.Add(false);
					}

					if (pState.m_bUnlockedEncounter)
					{
						continue;
					}

					Encounter pPvpEncounter = lPvpNode[i];
					if (pPvpEncounter.Unlocked && !pState.m_bUnlockedEncounter)
					{
						ShowDuelDeckTeamUnlocked(pPvpEncounter);
						Debug.Log("Show Encounter unlocked " + pPvpEncounter.Data.Name);
						pState.m_bUnlockedEncounter = true;
					}
				}
			}

			// The state is saved on every check, even when nothing changed.
			sReminderJson = JsonUtility.ToJson(pState);
			PlayerPrefs.SetString(sPrefsKey, sReminderJson);
		}

		/// <summary>
		/// Offers every matchmaking encounter whose opponent team is above 0. With no encounter
		/// given, the player may pick freely under the "duel started" text and a Continue button.
		/// With an encounter, the selection is fixed to it, and the text names its team. Confirming
		/// passes the chosen encounter to delOnSelect and closes the popup.
		/// </summary>
		public EventDuelDecksTeamPopupView ShowDuelDeckTeamSelectTeam(Encounter pEncounter, Action<Encounter> delOnSelect)
		{
			EventDuelDecksTeamPopupView pPopupView = _eventEncounterController.ShowDuelDeckPopup();
			if (pPopupView != null)
			{
				List<Encounter> lTeamEncounters = m_pGameEvent.Encounters.FindAll(obj => obj.OpponentData.Team > 0 && obj.IsMatchmakingOpponent());
				pPopupView.SetNodeOptions(lTeamEncounters, false);
				pPopupView.SetOptionsCenter(false);

				if (pEncounter == null)
				{
					string sDescription = Localization.GetString("Global_Event_K_Popup_DuelStarted2");
					pPopupView.SetDescription(sDescription);
				}
				else
				{
					int iTeam = pEncounter.OpponentData.Team;
					TeamDisplayData pTeamData = null;
					List<string> lTeamIds = m_pGameEvent.Data.Teams;
					IGameEventDatabase pEventDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameEventDatabase>();
					foreach (string sTeamId in lTeamIds)
					{
						TeamDisplayData pData = pEventDatabase.GetGameEventTeam(sTeamId);
						// The team is found by matching team numbers across the event's team ids;
						// if several match, the last one wins.
						if (pData.TeamNumber == iTeam)
						{
							pTeamData = pData;
						}
					}

					string sLocKey = "Global_Event_K_Popup_ConfirmTeam";
					string sDescription = string.Format(Localization.GetString(sLocKey), Localization.GetString(pTeamData.NameLocalizationKey));
					pPopupView.SetDescription(sDescription);
				}

				pPopupView.SetBottomText(Localization.GetString("Global_Event_K_Popup_ConfirmTeam_Warning"));
				pPopupView.SetOnConfirm(obj =>
				{
					if (delOnSelect != null)
					{
						delOnSelect(obj);
					}
					pPopupView.ClosePopup();
				});

				if (pEncounter == null)
				{
					pPopupView.SetConfirmText(Localization.GetString("General_Continue"));
				}
				else
				{
					pPopupView.SetConfirmText(Localization.GetString("General_YesButton"));
				}
				pPopupView.SetCancelText(Localization.GetString("General_CancelButton"));
				pPopupView.SetStaticSelection(pEncounter);
				// Selection is allowed only when no encounter was preselected.
				pPopupView.SetAllowSelect(pEncounter == null);
			}
			return pPopupView;
		}

		/// <summary>
		/// Reuses the team-selection popup, then turns it into a notice naming the unlocked
		/// encounter and the first PvP encounter of another team. It has no confirm action, an OK
		/// label and no cancel button.
		/// </summary>
		public EventDuelDecksTeamPopupView ShowDuelDeckTeamUnlocked(Encounter pEncounter)
		{
			EventDuelDecksTeamPopupView pPopupView = ShowDuelDeckTeamSelectTeam(pEncounter, OnConfirmSelectTeam);
			if (pPopupView != null)
			{
				List<Encounter> lPvpEncounters = GetPvpEncounters();
				Encounter pOpponentEncounter = lPvpEncounters.Find(obj => obj.GetTeam() != pEncounter.GetTeam());
				pPopupView.SetDescription(string.Format(Localization.GetString("Global_Event_K_Popup_UnlockTeam"), Localization.GetString(pEncounter.Data.Name), Localization.GetString(pOpponentEncounter.Data.Name)));

				pPopupView.SetBottomText(string.Empty);
				pPopupView.SetOnConfirm(null);
				pPopupView.SetConfirmText(Localization.GetString("General_OkButton"));
				pPopupView.SetCancelButtonVisible(false);
			}
			return pPopupView;
		}

		/// <summary>
		/// Shows the player's own team node as the single option. After the duel starts it is a
		/// notice with Continue. Before that, its description is kept as a live countdown by
		/// Reminder_OnUpdate, and confirming opens deck editing for that node.
		/// </summary>
		public void Reminder_ShowCurrentTeam()
		{
			EventDuelDecksTeamPopupView pPopupView = _eventEncounterController.ShowDuelDeckPopup();
			if (pPopupView != null)
			{
				int iTeam = m_pGameEvent.GetTeam();
				if (iTeam > 0)
				{
					List<Encounter> lOptions = new List<Encounter>();
					// Takes the first matchmaking encounter of the player's team.
					Encounter pEncounter = m_pGameEvent.Encounters.Find(obj => obj.GetTeam() == iTeam && obj.IsMatchmakingOpponent());
					lOptions.Add(pEncounter);
					pPopupView.SetNodeOptions(lOptions, false);
					pPopupView.SetOptionsCenter(true);

					if (IsDuelPhaseStarted(m_pGameEvent))
					{
						pPopupView.SetDescription(Localization.GetString("Global_Event_K_Popup_DuelStarted1"));
						pPopupView.SetConfirmText(Localization.GetString("General_Continue"));
						pPopupView.SetCancelButtonVisible(false);
					}
					else
					{
						pPopupView.SetOnUpdate(Reminder_OnUpdate);
						pPopupView.SetConfirmText(Localization.GetString("Planeswalkers_Edit"));
						pPopupView.SetCancelText(Localization.GetString("General_Discard"));
						pPopupView.SetOnConfirm(obj =>
						{
							Reminder_OnConfirmEditDeck(pEncounter);
						});
					}
				}
				else
				{
					Debug.LogError("Player is not in any team, can not show current team popup");
				}
			}
		}

		/// <summary>
		/// Names the phase after the current one, with the time left until it starts. For example,
		/// during phase 1 (index 1) it names phase 2 and counts down to ExtraDate1.
		/// </summary>
		private void Reminder_OnUpdate(EventDuelDecksTeamPopupView pPopupView)
		{
			int iCurrentIndex;
			long iRemaining;
			GetPhaseState(out iCurrentIndex, out iRemaining);

			string sDescription = string.Format(Localization.GetString("Global_Event_K_Phase_StartsIn"), Localization.GetString(GetPhaseKey(iCurrentIndex + 1)), GameUtility.GetTimeLeftString(TimeSpan.FromMilliseconds(iRemaining), true));
			pPopupView.SetDescription(sDescription);
		}

		/// <summary>
		/// Lists the PvE nodes in chapter order under the third "duel started" text, with only a
		/// Continue button.
		/// </summary>
		public void Reminder_ShowCurrentPveNodes()
		{
			EventDuelDecksTeamPopupView pPopupView = _eventEncounterController.ShowDuelDeckPopup();
			if (pPopupView != null)
			{
				List<Encounter> lPveEncounters = GetPveEncounters();
				pPopupView.SetNodeOptions(lPveEncounters, true);
				pPopupView.SetDescription(Localization.GetString("Global_Event_K_Popup_DuelStarted3"));
				pPopupView.SetOptionsCenter(true);
				pPopupView.SetConfirmText(Localization.GetString("General_Continue"));
				pPopupView.SetCancelButtonVisible(false);
			}
		}

		private void Reminder_OnConfirmEditDeck(Encounter pEncounter)
		{
			StartCoroutine(Reminder_EditDeckCoroutine(pEncounter));
		}

		/// <summary>
		/// Normalizes and sends the deck first, then runs the base deck assignment. Its callback
		/// marks the deck as being edited and starts another normalize-and-send pass. If that pass
		/// was started by the time the assignment finishes, the coroutine waits for it before
		/// clearing the editing flag.
		/// </summary>
		private IEnumerator Reminder_EditDeckCoroutine(Encounter pEncounter)
		{
			FightingNode pFightingNode = m_pGameEvent.GetFightingNode(pEncounter.Id);
			yield return StartCoroutine(UpdateAssignedDeck(m_pGameEvent, pEncounter));

			Coroutine pCoroutine = null;
			yield return StartCoroutine(DoDeckAssign(pFightingNode, pEncounter, m_pGameEvent, pDeck =>
			{
				m_bIsEditingDeck = true;
				pCoroutine = StartCoroutine(UpdateAssignedDeck(m_pGameEvent, pEncounter));
			}));

			if (pCoroutine != null)
			{
				yield return pCoroutine;
			}
			m_bIsEditingDeck = false;
		}
		#endregion

		#region Service
		/// <summary>
		/// Queues a score request for this event without a waiting popup and waits frame by frame
		/// until it completes; the result is not inspected here.
		/// </summary>
		private IEnumerator Service_GetScores()
		{
			Debug.Log("Update scores.");
			BackendServiceRequestRepo pRequestRepo = ApplicationContextProxy.BackendServiceRequestRepo;
			IServiceRequestFactory pFactory = ServiceRequestFactory.CreateFactory(() => EventService.GetScores(m_pGameEvent.Id));

			int iRequestId = pRequestRepo.QueueBackendServiceRequest("GameEvent_GetMatch", pFactory, new BackendServiceRequestSettings(true, false, -1, null, false, false)
			{
				AllowCancelOnError = true,
				ShowWaitingPopup = false
			});

			while (!pRequestRepo.IsBackendServiceRequestCompleted(iRequestId))
			{
				yield return null;
			}
		}

		/// <summary>
		/// Starts the team update and keeps its coroutine handle.
		/// </summary>
		private void Service_UpdateTeams(int iTeam, List<int> lOpponentTeams, Action delOnFinish = null)
		{
			m_pCurrentCoroutine = StartCoroutine(Service_UpdateTeamsCoroutine(iTeam, lOpponentTeams, delOnFinish));
		}

		/// <summary>
		/// Queues the team change without a waiting popup. The callback runs once the request has
		/// completed, whatever its outcome.
		/// </summary>
		private IEnumerator Service_UpdateTeamsCoroutine(int iTeam, List<int> lOpponentTeams, Action delOnFinish = null)
		{
			BackendServiceRequestRepo pRequestRepo = ApplicationContextProxy.BackendServiceRequestRepo;
			IServiceRequestFactory pFactory = ServiceRequestFactory.CreateFactory(() => EventService.UpdateTeams(m_pGameEvent.Id, iTeam, lOpponentTeams));

			int iRequestId = pRequestRepo.QueueBackendServiceRequest("GameEvent_GetMatch", pFactory, new BackendServiceRequestSettings(true, false, -1, null, false, false)
			{
				AllowCancelOnError = true,
				ShowWaitingPopup = false
			});

			while (!pRequestRepo.IsBackendServiceRequestCompleted(iRequestId))
			{
				yield return null;
			}

			if (delOnFinish != null)
			{
				delOnFinish();
			}
		}

		/// <summary>
		/// Sends the deck for every node that GetDeckAssignNodes returns for this encounter, with a
		/// waiting popup. Only on success does the deck become the fighting node's AssignedDeck and
		/// the encounter's SelectedDeck; on failure both are left as they were.
		/// </summary>
		private IEnumerator Service_AssignDeck(GameEvent gameEvent, Encounter pEncounter, Deck pDeck)
		{
			IServiceRequestFactory pFactory = ServiceRequestFactory.CreateFactory(() => EventService.AssignDeckToNode(pDeck, gameEvent.Id, gameEvent.GetDeckAssignNodes(pEncounter.Id)));
			BackendServiceRequestRepo pRequestRepo = ApplicationContextProxy.BackendServiceRequestRepo;

			int iRequestId = pRequestRepo.QueueBackendServiceRequest("GameEvent_AssignDeck", pFactory, new BackendServiceRequestSettings(true, false, -1, null, false, false)
			{
				AllowCancelOnError = true,
				ShowWaitingPopup = true
			});

			while (!pRequestRepo.IsBackendServiceRequestCompleted(iRequestId))
			{
				yield return null;
			}

			if (pRequestRepo.IsBackendServiceRequestSuccessful(iRequestId))
			{
				FightingNode pFightingNode = gameEvent.GetFightingNode(pEncounter.Id);
				pFightingNode.AssignedDeck = pDeck;
				pEncounter.SelectedDeck = pDeck;
			}
		}
		#endregion
	}
}
