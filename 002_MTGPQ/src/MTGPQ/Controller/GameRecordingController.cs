/*
 * Records each encounter as a replayable battle description and keeps it in PlayerPrefs, and also
 * sends it to the backend unless the profile ignores the server. SetEnabled hooks four trigger
 * events. Encounter start builds the BattleParams snapshot (decks, planeswalkers, resolvers, seed,
 * rules) and stores the ids. Each recorded input copies the recorder's data into that snapshot,
 * re-serializes it locally and, throttled by a cooldown, pushes it to the server. Encounter finish
 * saves a final copy, sends it marked completed and drops the snapshot, so later inputs are
 * ignored.
 */
using System;
using System.Collections;
using UnityEngine;
using Lorrorio.Core;
using Solmevio.Trigger;
using Solmevio.Patterns;
using Solmevio.Utils;
using MTGPQ.Events;
using MTGPQ.Model;
using MTGPQ.BattleTest;
using MTGPQ.Service;
using MTGPQ.Utilities;
using MTGPQ.Context;
using Newtonsoft.Json;


namespace MTGPQ.Controller
{
	public class GameRecordingController : SingletonClass<GameRecordingController>
	{
		#region CONSTANTS

		/// <summary>
		/// PlayerPrefs keys; the unfinished flag is 1 from encounter start until finish, so it
		/// stays set if the app stops mid-battle while the latest snapshot remains under the data
		/// key.
		/// </summary>
		private const string PREFS_HAS_UNFINISHED = "Recording.HasUnfinished";
		private const string PREFS_LATEST_DATA = "Recording.LatestData";
		private const string PREFS_LATEST_REPLAY_ID = "Recording.LatestId";
		private const string PREFS_LATEST_ENCOUNTER_ID = "Recording.LatestEncounterId";
		private const string PREFS_LATEST_PLAYER_ID = "Recording.LatestPlayerId";
		private const string PREFS_LATEST_GAME_STATE = "Recording.LatestGameState";
		/// <summary>
		/// Each placeholder is replaced in GetReplayId.
		/// </summary>
		private const string REPLAY_ID_FORMAT = "<EncounterName>-<PlayerId>-<TimeStamp>";

		#endregion
		#region MEMBERS

		/// <summary>
		/// Throttles periodic server pushes; it is null in server-less mode, so server updates rely
		/// on OnEncounterStart having created it.
		/// </summary>
		private RenrenorCooldownBase m_pServerUpdateCooldown = null;

		private BattleParams m_pLatestBattleParams = null;
		private string m_sCurrentReplayId = null;

		#endregion
		#region CONSTRUCTORS

		public GameRecordingController() { }

		#endregion
		#region METHODS



		public bool HasUnfinishedReplay()
		{
			return (PlayerPrefs.GetInt(PREFS_HAS_UNFINISHED, 0) == 1);
		}
		public void SetHasUnfinishedReplay(bool bHas)
		{
			if (bHas)
			{
				PlayerPrefs.SetInt(PREFS_HAS_UNFINISHED, 1);
			}
			else
			{
				PlayerPrefs.DeleteKey(PREFS_HAS_UNFINISHED);
			}
		}

		public void SetEnabled(bool bEnabled)
		{
			// Drops this controller's existing registrations first, then re-adds the four handlers
			// only when enabling.
			RenrenorTriggerManager.RemoveEvent(this);
			if(bEnabled)
			{
				RenrenorTriggerManager.AddEvent(BattlePlayTestEvents.OnRecordedInput, OnRecordedInput);
				RenrenorTriggerManager.AddEvent(GAME_TRIGGER_EVENTS.OnEncounterStart, OnEncounterStart);
				RenrenorTriggerManager.AddEvent(GAME_TRIGGER_EVENTS.OnEncounterFinish, OnEncounterFinish);
				RenrenorTriggerManager.AddEvent(GAME_TRIGGER_EVENTS.OnApplicationQuit, OnUnityApplicationQuit);
			}
		}

		/// <summary>
		/// Clears only the stored keys; the in-memory snapshot and replay id are left untouched.
		/// </summary>
		public void Clear()
		{
			PlayerPrefs.DeleteKey(PREFS_HAS_UNFINISHED);
			PlayerPrefs.DeleteKey(PREFS_LATEST_DATA);
			PlayerPrefs.DeleteKey(PREFS_LATEST_REPLAY_ID);
			PlayerPrefs.DeleteKey(PREFS_LATEST_ENCOUNTER_ID);
			PlayerPrefs.DeleteKey(PREFS_LATEST_PLAYER_ID);
			PlayerPrefs.DeleteKey(PREFS_LATEST_GAME_STATE);
		}

		public string GetLatestBattleParamsJson()
		{
			return PlayerPrefs.GetString(PREFS_LATEST_DATA);
		}

		public string GetLatestGameStateJson(bool bUpdate)
		{
			if(bUpdate)
			{
				UpdateLatestDataLocal();
			}
			return PlayerPrefs.GetString(PREFS_LATEST_GAME_STATE);
		}

		public string GetLatestBattleReplayId()
		{
			return PlayerPrefs.GetString(PREFS_LATEST_REPLAY_ID);
		}
		/// <summary>
		/// Keeps the id in memory and mirrors it to PlayerPrefs; a null or empty id deletes the
		/// stored key.
		/// </summary>
		public void SetCurrentReplayId(string sReplayId)
		{
			m_sCurrentReplayId = sReplayId;
			if (string.IsNullOrEmpty(sReplayId))
			{
				PlayerPrefs.DeleteKey(PREFS_LATEST_REPLAY_ID);
			}
			else
			{
				Debug.Log("Encounter Replay id: " + sReplayId);
				PlayerPrefs.SetString(PREFS_LATEST_REPLAY_ID, sReplayId);
			}
		}

		public void SetCurrentEncounterId(string sEncounterId)
		{
			if (string.IsNullOrEmpty(sEncounterId))
			{
				PlayerPrefs.DeleteKey(PREFS_LATEST_ENCOUNTER_ID);
			}
			else
			{
				PlayerPrefs.SetString(PREFS_LATEST_ENCOUNTER_ID, sEncounterId);
			}
		}

		public string GetLatestBattleEncounterId()
		{
			return PlayerPrefs.GetString(PREFS_LATEST_ENCOUNTER_ID);
		}
		
		public void SetLatestPlayerId(string sPlayerId)
		{
			if(string.IsNullOrEmpty(sPlayerId))
			{
				PlayerPrefs.DeleteKey(PREFS_LATEST_PLAYER_ID);
			}
			else
			{
				PlayerPrefs.SetString(PREFS_LATEST_PLAYER_ID, sPlayerId);
			}
		}

		/// <summary>
		/// Requires the stored profile id to be a decimal integer; int.Parse throws on the empty
		/// string returned when the key is missing.
		/// </summary>
		public int GetLatestBattlePlayerId()
		{
			string sPlayerId = PlayerPrefs.GetString(PREFS_LATEST_PLAYER_ID);
			int iValue = int.Parse(sPlayerId);
			return iValue;
		}

		protected void OnRecordedInput(RenrenorTriggerEvent pEvent)
		{
			// Ignored when no encounter is active or parameter 0 is not a GameInputRecorder.
			if(m_pLatestBattleParams != null && pEvent.HasParam<GameInputRecorder>(0))
			{
				GameInputRecorder pRecorder = pEvent.GetParam<GameInputRecorder>(0);
				// Replaces the player's input data with the recorder's full data each time, rather
				// than appending.
				m_pLatestBattleParams.m_pPayer.m_pInputParam.m_pEncounterInputData = pRecorder.GetRecordedData();

				UpdateLatestDataLocal();

				// Avoid updating the server from testing mode.
				if (false == ApplicationContextProxy.UserProfile.IgnoreServer)
				{
					UpdateLatestDataServer(false, false);
				}
			}
		}

		protected void OnEncounterStart(RenrenorTriggerEvent pEvent)
		{
			// The snapshot is built before the server check so recording still works in
			// server-less mode.
			m_pLatestBattleParams = CreateNewBattleParam(pEvent.GetParam<Encounter>(0));

			// Avoid updating the server from testing mode.
			if (false == ApplicationContextProxy.UserProfile.IgnoreServer)
			{
				float fCooldown = GameUtility.GetConfigurationValueFloat("replay_recording_server_update_cooldown", 20f);
				m_pServerUpdateCooldown = new RealTimeCooldown(fCooldown);

				Encounter pEncounter = pEvent.GetParam<Encounter>(0);
				SetCurrentEncounterId(pEncounter.Id);
				SetLatestPlayerId(ApplicationContextProxy.UserProfile.ProfileId);
				// Ids are stored before the first local and server saves because
				// UpdateLatestDataServer reads them back from PlayerPrefs.
				SetCurrentReplayId(GetReplayId(pEncounter, ApplicationContextProxy.UserProfile.ProfileId));

				UpdateLatestDataLocal();
				// bNew bypasses the cooldown and sends a create request instead of an update.
				UpdateLatestDataServer(true, false);

			}
			else
			{
				m_pServerUpdateCooldown = null;
				SetCurrentReplayId(string.Format("BattlePlayTest {0}", DateTime.Now.ToString("yyyy-MM-d H-mm-ss")));
			}

			SetHasUnfinishedReplay(true);
		}
		protected void OnEncounterFinish(RenrenorTriggerEvent pEvent)
		{
			UpdateLatestDataLocal();

			// The flag is cleared before the final server call, so a failed final request does not
			// mark the replay as unfinished.
			SetHasUnfinishedReplay(false);

			// Avoid updating the server from testing mode.
			if (false == ApplicationContextProxy.UserProfile.IgnoreServer)
			{
				UpdateLatestDataServer(false, true);
			}

			// Clearing the snapshot makes OnRecordedInput and UpdateLatestDataLocal no-ops until
			// the next encounter starts.
			m_pLatestBattleParams = null;
		}

		protected void OnUnityApplicationQuit(RenrenorTriggerEvent pEvent)
		{
			UpdateLatestDataLocal();
		}

		protected BattleParams CreateNewBattleParam(Encounter pEncounter)
		{
			BattleParams pBattleParams = new BattleParams();
			// A null encounter yields an empty BattleParams with none of these fields filled.
			if (pEncounter != null)
			{
				GameController pGameController = GameController.Instance;
				//planeswalkers, decks and rules
				pBattleParams.m_pPayer = CreatePlayerParam(pEncounter.SelectedPlaneswalker, pEncounter.SelectedDeck);
				// The player side is replayed from recorded input, while the opponent keeps its
				// three AI resolvers joined by commas.
				pBattleParams.m_pPayer.m_pInputParam.m_sInputResolver = Constants.kReplayResolver;

				pBattleParams.m_pOpponent = CreatePlayerParam(pEncounter.OpponentPlaneswalker, pEncounter.OpponentDeck);
				pBattleParams.m_pOpponent.m_pInputParam.m_sInputResolver = string.Format("{0},{1},{2}", pEncounter.GetAIGemSwapResolver(), pEncounter.GetAIPlaneswalkerAbilitiesResolver(), pEncounter.GetVanguardAbilityResolver());

				//expected final state
				pBattleParams.m_pExpectedState = null;

				//random state
				pBattleParams.m_iRandomSeed = pGameController.GetRandomScopeBattle().GetSeed();

				//version
				pBattleParams.m_sVersion = Lorrorio.Unity.BuildTools.BuildInfo.AppVersionId;

				//special rules
				System.Collections.Generic.List<Data.EncounterSpecialRuleData> pRulesList = pBattleParams.m_pSpecialRules.GetDataList();
				// Clearing first keeps rules from being duplicated if the container already held
				// entries.
				pRulesList.Clear();
				foreach (EncounterSpecialRule pRule in pEncounter.GetSpecialRules())
				{
					pRulesList.Add(pRule.Data);
				}
			}
			return pBattleParams;
		}
		
		protected PlayerParams CreatePlayerParam(Planeswalker pPlaneswalker, Deck pDeck)
		{
			PlayerParams pParams = new PlayerParams()
			{
				m_lCards = new System.Collections.Generic.List<string>(pDeck.Cards),
				m_sPlaneswalker = pPlaneswalker.StaticId,
				m_iDamageTaken = pPlaneswalker.DamageTaken,
				m_iExp = pPlaneswalker.CurrentExperience
			};
			return pParams;
		}

		protected void UpdateLatestDataLocal()
		{
			if (m_pLatestBattleParams != null)
			{
				// Runs the rules container's pre-serialization step right before JsonConvert
				// serializes the snapshot.
				m_pLatestBattleParams.m_pSpecialRules.OnBeforeSerialize();
				string sJson = JsonConvert.SerializeObject(m_pLatestBattleParams);
				PlayerPrefs.SetString(PREFS_LATEST_DATA, sJson);
			}
		}

		protected void UpdateLatestDataServer(bool bNew, bool bCompleted)
		{
			// Creation and completion always send, and periodic updates send only once the
			// cooldown has run out. With the default 20 second cooldown, inputs that arrive soon
			// after a send are only saved locally.
			if (bNew || bCompleted || (m_pServerUpdateCooldown.IsInCooldown() == false))
			{
				m_pServerUpdateCooldown.Reset();

				// Values are read now, so the request lambdas capture this snapshot even if
				// PlayerPrefs changes before the queued request runs.
				string sReplayId = GetLatestBattleReplayId();
				int iPlayerId = GetLatestBattlePlayerId();
				string sEncounterId = GetLatestBattleEncounterId();
				string sReplayData = GetLatestBattleParamsJson();

				BackendServiceRequestRepo pBackendServiceRequestRepo = ApplicationContextProxy.BackendServiceRequestRepo;

				IServiceRequestFactory pFactory;
				bool bIgnoreError;
				// Only periodic mid-battle updates ignore errors, while the create and completed
				// requests keep normal error handling.
				if (bNew)
				{
					bIgnoreError = false;
					pFactory = ServiceRequestFactory.CreateFactory(() =>
					{
						return ProfileService.CreateReplayData(sReplayId, iPlayerId, sEncounterId, sReplayData);
					});
				}
				else
				{
					pFactory = ServiceRequestFactory.CreateFactory(() =>
					{
						return ProfileService.UpdateReplayData(sReplayId, iPlayerId, sEncounterId, sReplayData, bCompleted);
					});

					if(bCompleted)
					{
						bIgnoreError = false;
					}
					else
					{
						bIgnoreError = true;
					}

				}

				// Runs on the shared coroutine helper because this singleton is not a
				// MonoBehaviour.
				CoroutineHelper.Instance.StartCoroutine(RequestUpdateLatestDataServer(pBackendServiceRequestRepo, pFactory, bIgnoreError));
			}
		}

		protected IEnumerator RequestUpdateLatestDataServer(BackendServiceRequestRepo backendServiceRequestRepo, IServiceRequestFactory factory, bool bIgnoreError)
		{
			BackendServiceRequestSettings pRequestSettings = new BackendServiceRequestSettings(true, false, -1, null, false, false)
			{
				AllowCancelOnError = false,
				ShowWaitingPopup = false
			};

			if (bIgnoreError)
			{
				pRequestSettings.TreatErrorAsSuccess = 0;
			}

			int iSegmentRequestId = backendServiceRequestRepo.QueueBackendServiceRequest("Service_Profile_Retrieve", factory, pRequestSettings);
			// Polls once per frame until the queued request reports completion.
			while(!backendServiceRequestRepo.IsBackendServiceRequestCompleted(iSegmentRequestId))
			{
				yield return null;
			}

			int iError = backendServiceRequestRepo.GetBackendServiceRequestErrorCode(iSegmentRequestId);
			Debug.Log("Cabou: " + iError);
		}

		public static string GetReplayId(Encounter pEncounter, string sPlayerId)
		{
			// For encounter "Forest Trial", player "42" and Unix time 1000 this gives "forest
			// trial-42-1000"; the whole id is lowercased, including the encounter name.
			return REPLAY_ID_FORMAT.Replace("<EncounterName>", pEncounter.Entity.Name).Replace("<PlayerId>", sPlayerId).Replace("<TimeStamp>", RenrenorGeneralUtility.ToUnixDate(NetworkTime.UtcTime ()).ToString()).ToLower();
		}
		#endregion
	}
}
