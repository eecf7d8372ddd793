/*
 * Wraps event-related backend calls (match lookup, deck assignment, encounter start and end,
 * joining, claiming, scores, teams) as enumerators that callers step through while a request runs.
 * Each public method creates a local status set to Active and registers fulfilled and failed
 * callbacks on the backend promise. It then yields that status repeatedly until a callback
 * replaces it, and yields the terminal status once more. Fulfilled callbacks update shared client
 * state before reporting success: the profile and inventory through ProfileService, or the
 * GameEvent objects in JoinedEvents, which CreateGameEvent takes from AllEvents and fills with
 * progression.
 */
using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Utilities;

namespace MTGPQ.Service
{
	public static class EventService
	{
		public static IEnumerator<IServiceRequestStatus>	GetMatch(string eventId, string nodeId)
		{
			// Both callbacks capture this local status; the enumerator reads it on each step, and
			// it stays Active until one of the callbacks runs.
			ServiceRequestStatus	status		= ServiceRequestStatus.Active;
            Magic.Backend.Backend.ServerPromise<ServiceResponseEventMatch>	promise		= ApplicationContextProxy.Backend.GetMatch(eventId, nodeId);

            promise.AddFulfilled((ServiceResponseEventMatch payload) =>
			{
                 //If there is no leaderboardEntry it means match hasn't been played. Success status should return a null object.
                 status = ServiceRequestStatus.CreateSuccess(payload.__isset.leaderboardEntry ? (object)payload : null);
			});

			promise.AddFailed((ServiceRequestError reason) =>
			{
				UnityEngine.Debug.LogError(reason);
				status = ServiceRequestStatus.CreateError(reason);
			});

			// If the promise settles before this loop is reached, the loop is skipped and only the
			// final status is yielded.
			while (status.IsActive)
			{
				yield return status;
			}
			
			// The terminal success or error status is yielded once after the loop, so the caller
			// always receives it.
			yield return status;
		}

		public static IEnumerator<IServiceRequestStatus>	AssignDeckToNode(Deck deck, string eventId, string[] nodeIds)
		{
			ServiceRequestStatus	status	= ServiceRequestStatus.Active;

			Magic.Backend.Backend.ServerPromise	promise = ApplicationContextProxy.Backend.AssignDeckToNodes(deck, eventId, nodeIds);

			promise.AddFulfilled((ServiceResponseEmpty payload) =>
			{
				// Models are rebuilt before the status turns to success, so anything waiting on
				// the status resumes only after the rebuild.
				ApplicationContextProxy.UserProfile.RebuildModels(false, false, false, false);
				status = ServiceRequestStatus.CreateSuccess(payload);
			});

			promise.AddFailed((ServiceRequestError reason) =>
			{
				UnityEngine.Debug.LogError(reason);
				status = ServiceRequestStatus.CreateError(reason);
			});

			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

		/// <summary>
		/// Reports an abandoned encounter with the damage taken and rebuilds the profile models
		/// before success, the same way AssignDeckToNode does.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus>	AbandonEventEncounter(int damagesTaken)
		{
			ServiceRequestStatus	status	= ServiceRequestStatus.Active;

			Magic.Backend.Backend.ServerPromise	promise	= ApplicationContextProxy.Backend.AbandonEventEncounter(damagesTaken);

			promise.AddFulfilled((ServiceResponseEmpty payload) =>
			{
				ApplicationContextProxy.UserProfile.RebuildModels(false, false, false, false);
				status = ServiceRequestStatus.CreateSuccess(payload);
			});

			promise.AddFailed((ServiceRequestError reason) =>
			{
				UnityEngine.Debug.LogError(reason);
				status = ServiceRequestStatus.CreateError(reason);
			});

			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

		public static IEnumerator<IServiceRequestStatus>	GetUserEvent(string eventId)
		{
			ServiceRequestStatus status = ServiceRequestStatus.Active;

            Magic.Backend.Backend.ServerPromise<ServerExtendedUserEvent>	promise = ApplicationContextProxy.Backend.GetUserEvent(eventId);

            promise.AddFulfilled((ServerExtendedUserEvent payload) =>
			{
				// Returns the raw extended user event without touching JoinedEvents; JoinEvent and
				// GetPlayerGameEvents are the methods that turn such payloads into GameEvents.
				status = ServiceRequestStatus.CreateSuccess(payload);
			});

			promise.AddFailed((ServiceRequestError reason) =>
			{
				UnityEngine.Debug.LogError(reason);
				status = ServiceRequestStatus.CreateError(reason);
			});

			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

		public static IEnumerator<IServiceRequestStatus>	EndEvent(string eventId)
		{
			ServiceRequestStatus				status	= ServiceRequestStatus.Active;
            Magic.Backend.Backend.ServerPromise<ServiceResponseEndEvent>	promise	= ApplicationContextProxy.Backend.EndEvent(eventId);

            promise.AddFulfilled((ServiceResponseEndEvent payload) =>
			{
                // The returned profile is applied first. The server inventory is then converted to
                // InfoItems and passed to ProfileService.UpdateInventory, and both steps finish
                // before success is signalled.
                ProfileService.SetProfile(payload.Context.Profile);
                InfoItems infoItems = NetworkSerializationUtilities.ConvertServerItemsToInfoItems(payload.Context.Inventory);
				ProfileService.UpdateInventory(infoItems);
				status = ServiceRequestStatus.CreateSuccess(payload);
			});

			promise.AddFailed((ServiceRequestError reason) =>
			{
				UnityEngine.Debug.LogError(reason);
				status = ServiceRequestStatus.CreateError(reason);
			});

			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

		public static IEnumerator<IServiceRequestStatus>	ClaimEvent(string eventId)
		{
			ServiceRequestStatus				status	= ServiceRequestStatus.Active;
            Magic.Backend.Backend.ServerPromise<ServiceResponseEndEvent>	promise	= ApplicationContextProxy.Backend.ClaimEvent(eventId);

            promise.AddFulfilled((ServiceResponseEndEvent payload) =>
			{
                // Handles the claim response exactly as EndEvent handles its response, since both
                // use the same response type.
                ProfileService.SetProfile(payload.Context.Profile);
                InfoItems infoItems = NetworkSerializationUtilities.ConvertServerItemsToInfoItems(payload.Context.Inventory);
				ProfileService.UpdateInventory(infoItems);
				status = ServiceRequestStatus.CreateSuccess(payload);
			});

			promise.AddFailed((ServiceRequestError reason) =>
			{
				UnityEngine.Debug.LogError(reason);
				status = ServiceRequestStatus.CreateError(reason);
			});

			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

		public static IEnumerator<IServiceRequestStatus>	EndEventEncounter(GameStats gameStats, bool bDoNotConsiderPlaneswalker)
		{
			ServiceRequestStatus					status	= ServiceRequestStatus.Active;

            Magic.Backend.Backend.ServerPromise<ServiceResponseEndBattle>	promise	= ApplicationContextProxy.Backend.EndEventEncounter(gameStats, bDoNotConsiderPlaneswalker);

            promise.AddFulfilled((ServiceResponseEndBattle payload) =>
			{
                ProfileService.SetProfile(payload.Context.Profile);
                InfoItems infoItems = NetworkSerializationUtilities.ConvertServerItemsToInfoItems(payload.Context.Inventory);
				ProfileService.UpdateInventory(infoItems);

				// Finds the joined event for the finished encounter by comparing its Id with the
				// server EventId converted to a string.
				GameEvent gameEvent	= ApplicationContextProxy.UserProfile.JoinedEvents.Find((GameEvent ev) => (ev.Id == payload.Context.ExtendedUserEvent.UserEvent.EventId.ToString()));

				if (gameEvent != null)
				{
					// ScoreGain is recomputed from zero as the sum of all EventScore rewards
					// across every objective reward log, and other reward types are ignored. For
					// example, 10 in one objective and 5 in another give 15.
					gameEvent.ScoreGain	= 0;

					for (int i = 0; i < payload.Context.ObjectiveRewardLogList.Count; ++i)
					{
						List<RewardLog> scoreGainRewardLogs = payload.Context.ObjectiveRewardLogList[i].RewardLogList.FindAll((RewardLog r) => r.RewardType == RewardType.EventScore);
						for (int j = 0; j < scoreGainRewardLogs.Count; ++j)
						{
							gameEvent.ScoreGain	+= scoreGainRewardLogs[j].Amount;
						}
					}
				}

				status = ServiceRequestStatus.CreateSuccess(payload);
			});

			promise.AddFailed((ServiceRequestError reason) =>
			{
				UnityEngine.Debug.LogError(reason);
				status	= ServiceRequestStatus.CreateError(reason);
			});

			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

		public static IEnumerator<IServiceRequestStatus>	StartEventEncounter(string planeswalkerId, string opponentId, string nodeId, string eventId, string chapterId, bool bDoNotConsiderPlaneswalker)
		{
			ServiceRequestStatus					status	= ServiceRequestStatus.Active;

            Magic.Backend.Backend.ServerPromise<ServiceResponseStartBattle>	promise	= ApplicationContextProxy.Backend.StartEventEncounter(planeswalkerId, opponentId, nodeId, eventId, chapterId, bDoNotConsiderPlaneswalker);

            promise.AddFulfilled((ServiceResponseStartBattle payload) =>
			{
				ProfileService.SetProfile(payload.Profile);

				// The inventory update is skipped when the response carries no planeswalker.
				if (payload.Planeswalker != null)
				{
					ProfileService.UpdateInventory(payload.Planeswalker);
				}

				status = ServiceRequestStatus.CreateSuccess(payload);
			});

			promise.AddFailed((ServiceRequestError reason) =>
			{
				UnityEngine.Debug.LogError(reason);

				// HTTP 412 Precondition Failed is reported with the event-expired message key
				// instead of the generic error.
				if (reason.StatusCode == 412)
				{
					status = ServiceRequestStatus.CreateError(reason, "NetworkError_Event_Expired");
				}
				else
				{
					status = ServiceRequestStatus.CreateError(reason);
				}
			});

			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

		/// <summary>
		/// Replaces the whole JoinedEvents list with the set the server currently returns.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus>	GetPlayerGameEvents()
		{
			ServiceRequestStatus	status	= ServiceRequestStatus.Active;
            Magic.Backend.Backend.ServerPromise<ServerExtendedUserEvents>	promise	= ApplicationContextProxy.Backend.GetPlayerGameEvents();

            promise.AddFulfilled((ServerExtendedUserEvents payload) =>
			{
				// Copies the old joined list before clearing it, so client-only values (ScoreGain,
				// RankBeforeEncounter and the bracket-up shown flag) can be carried over by Id to
				// the rebuilt events.
				List<GameEvent>	lastGameEvents = new List<GameEvent>(ApplicationContextProxy.UserProfile.JoinedEvents);
				ApplicationContextProxy.UserProfile.JoinedEvents.Clear();

				if (payload.ExtendedUserEvents != null)
				{
					// Null entries, and events that CreateGameEvent cannot resolve, are dropped,
					// so JoinedEvents can end up shorter than the server list.
					for (int i = 0; i < payload.ExtendedUserEvents.Count; ++i)
					{
						if (payload.ExtendedUserEvents[i] != null)
						{
							GameEvent	gameEvent	= CreateGameEvent(payload.ExtendedUserEvents[i]);

							if (gameEvent != null)
							{
								GameEvent lastGameEvent = lastGameEvents.Find((GameEvent ge) => ge.Id == gameEvent.Id);
								if (lastGameEvent != null)
								{
									gameEvent.ScoreGain = lastGameEvent.ScoreGain;
									gameEvent.RankBeforeEncounter = lastGameEvent.RankBeforeEncounter;

									if (lastGameEvent.HasAlreadyShownBracketUp())
									{
										gameEvent.SetAlreadyShownBracketUp();
									}
								}

								ApplicationContextProxy.UserProfile.JoinedEvents.Add(gameEvent);
							}
						}
					}
				}

				// Success carries no payload; the result lives in JoinedEvents.
				status = ServiceRequestStatus.Success;
			});

			promise.AddFailed((ServiceRequestError reason) =>
			{
				UnityEngine.Debug.LogError(reason);
				status = ServiceRequestStatus.CreateError(reason);
			});

			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

        /// <summary>
        /// Returns the GameEvent instance already held in AllEvents with its progression replaced.
        /// It returns null when the user event is null, or when the id is not in AllEvents or has
        /// no ServerEvent, so AllEvents has to be loaded before this is called.
        /// </summary>
        private static GameEvent	CreateGameEvent(ServerExtendedUserEvent userEvent)
		{
            if (userEvent.UserEvent != null)
			{
                GameEvent gameEvent      = ApplicationContextProxy.UserProfile.AllEvents.Find((GameEvent ev) => ev.Id == userEvent.UserEvent.EventId.ToString());
                ServerEvent serverGameEvent = gameEvent != null ? gameEvent.ServerEvent : null;
				if (serverGameEvent == null)
				{
                    UnityEngine.Debug.LogError("Unknown event with id : " + userEvent.UserEvent.EventId.ToString());
					return null;
				}

				UserGameEventInfo	userGameEventInfo	= new UserGameEventInfo();

                // Null progression lists are replaced by empty lists, so the new progression never
                // holds a null list.
                userGameEventInfo.Encounters  = userEvent.Progression.Encounters ?? new List<EncounterInfo>();
                userGameEventInfo.Objectives  = userEvent.Progression.Objectives ?? new List<ObjectiveInfo>();
                userGameEventInfo.Chapters    = userEvent.Progression.Chapters   ?? new List<ChapterInfo>();

                // Copies Score from the user event first; the leaderboard block below overwrites
                // Score when a leaderboard entry exists, so the leaderboard value wins.
                UpdateUserGameEventInfo(userGameEventInfo, userEvent.UserEvent);

                userGameEventInfo.TotalGuildScore = userEvent.TotalGuildScore;
                // Guild score and rank, like the personal rank and score below, keep the defaults
                // of the new info object when the matching leaderboard entry is missing.
                if (userEvent.GuildLeaderboard != null && userEvent.GuildLeaderboard.Entry != null)
                {
                    userGameEventInfo.GuildScore  = userEvent.GuildLeaderboard.Entry.Score;
                    userGameEventInfo.GuildRank   = userEvent.GuildLeaderboard.Entry.Rank;
                }
                if (userEvent.Leaderboard != null && userEvent.Leaderboard.Entry != null)
                {
                    userGameEventInfo.Rank = userEvent.Leaderboard.Entry.Rank;
                    userGameEventInfo.Score = userEvent.Leaderboard.Entry.Score;
                }

                gameEvent.SetProgression(userGameEventInfo);

				return gameEvent;
				}

			return null;
		}

		/// <summary>
		/// Copies the per-user fields into an existing info object in place; UpdateTeams uses this
		/// to refresh a joined event's progression without rebuilding it.
		/// </summary>
		private static void	UpdateUserGameEventInfo(UserGameEventInfo userEventInfo, ServerUserEventV2 pUserEvent2)
		{
            userEventInfo.IsRewardClaimed = pUserEvent2.IsRewardClaimed;
            userEventInfo.Loss            = pUserEvent2.Loss;
            userEventInfo.Wins            = pUserEvent2.Wins;
            userEventInfo.WinStreak       = pUserEvent2.WinStreak;
            userEventInfo.Score           = pUserEvent2.Score;
            userEventInfo.Tier            = pUserEvent2.Tier;
            userEventInfo.Team            = pUserEvent2.Team;
		}

		public static IEnumerator<IServiceRequestStatus>	JoinEvent(string eventId)
		{
			ServiceRequestStatus	status	= ServiceRequestStatus.Active;

            Magic.Backend.Backend.ServerPromise<ServerExtendedUserEvent>	promise	= ApplicationContextProxy.Backend.JoinEvent(eventId);

            promise.AddFulfilled((ServerExtendedUserEvent payload) =>
			{
                // A null payload is reported as an error even though the request itself succeeded.
                if (payload == null)
				{
                    UnityEngine.Debug.LogError("Null context returned for event");
                    status = ServiceRequestStatus.CreateError("Null context returned for event");
                    return;
				}

                GameEvent	gameEvent	= CreateGameEvent(payload);
                // An event that cannot be resolved is not added, yet the join still reports
                // success.
                if (gameEvent != null)
					ApplicationContextProxy.UserProfile.JoinedEvents.Add(gameEvent);

                if (payload.__isset.offers)
				{
                    ApplicationContextProxy.UserProfile.AddSpecialOffers(payload.Offers);
				}

                status = ServiceRequestStatus.Success;
			});

			promise.AddFailed((ServiceRequestError reason) =>
			{
				// A repeat join counts as success and leaves JoinedEvents as it is.
				if (reason.StatusCode == 409) // Conflict
				{
					UnityEngine.Debug.LogWarning("Event already join : " + eventId);
					status = ServiceRequestStatus.Success;
				}
				else
				{
					UnityEngine.Debug.LogError(reason);
					status = ServiceRequestStatus.CreateError(reason);
				}
			});

			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

		/// <summary>
		/// Fetches leaderboard teams for an event and stores them on the matching joined event.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus>	GetScores(string eventId)
		{
			ServiceRequestStatus	status	= ServiceRequestStatus.Active;

            Magic.Backend.Backend.ServerPromise<ServiceResponseLeaderboardTeams> promise = ApplicationContextProxy.Backend.GetEventScores(eventId);

            promise.AddFulfilled((ServiceResponseLeaderboardTeams payload) =>
			{
                // Scores are applied only to an event already in JoinedEvents; success is reported
                // with the payload even when nothing was updated.
                if (payload != null && payload.Teams != null)
                {
                    GameEvent	gameEvent = ApplicationContextProxy.UserProfile.JoinedEvents.Find((GameEvent obj) => (obj.Id == eventId));
                    if (gameEvent != null)
                    {
                       gameEvent.SetScores(payload);
                    }
                }

                status = ServiceRequestStatus.CreateSuccess(payload);
			});

			promise.AddFailed((ServiceRequestError reason) =>
			{
				UnityEngine.Debug.LogError(reason);
				status = ServiceRequestStatus.CreateError(reason);
			});

			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}

		/// <summary>
		/// Sends the chosen team and opponent list for an event and copies the returned per-user
		/// fields onto the joined event.
		/// </summary>
		public static IEnumerator<IServiceRequestStatus>	UpdateTeams(string eventId, int iTeam, List<int> lOpponents)
		{
			ServiceRequestStatus	status	= ServiceRequestStatus.Active;

			Magic.Backend.Backend.ServerPromise<ServiceResponseUpdateTeam>	promise	= ApplicationContextProxy.Backend.UpdateEventTeams(eventId, iTeam, lOpponents);

			promise.AddFulfilled((ServiceResponseUpdateTeam payload) =>
			{
				// Writes the returned user event's fields into the object returned by
				// GetProgression for the matching joined event, and skips this when either is
				// missing.
				if (payload != null && payload.UserEvent != null)
				{
					GameEvent	gameEvent = ApplicationContextProxy.UserProfile.JoinedEvents.Find((GameEvent obj) => (obj.Id == eventId));

					if (gameEvent != null)
					{
						UpdateUserGameEventInfo(gameEvent.GetProgression(), payload.UserEvent);
					}
				}

				status = ServiceRequestStatus.CreateSuccess(payload);
			});

			promise.AddFailed((ServiceRequestError reason) =>
			{
				UnityEngine.Debug.LogError(reason);
				status = ServiceRequestStatus.CreateError(reason);
			});

			while (status.IsActive)
			{
				yield return status;
			}

			yield return status;
		}
	}
}
