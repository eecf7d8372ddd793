/*
 * Fetches the server's event list as an enumerator of request statuses. On success, the callback
 * pairs each server event with static event data by static id and rebuilds the user profile's
 * event list, sorted by soonest expiration. It then drops stored deck entries for events the
 * server no longer reports, persists the decks, and reports the matched events as the result.
 */
using System;
using System.Collections.Generic;
using Magic.Backend;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Service
{
	public static class PvpService
	{
		public static IEnumerator<IServiceRequestStatus> GetGameEvents()
		{
			ServiceRequestStatus status = ServiceRequestStatus.Active;
			Magic.Backend.Backend.ServerPromise<ServiceResponseGetEvents> promise = ApplicationContextProxy.Backend.GetGameEvents();
			promise.AddFulfilled(delegate(ServiceResponseGetEvents payload)
			{
				List<ServerEvent> eventList = payload.EventList;
				List<Entity> staticEvents = ApplicationContextProxy.StaticDatabaseLocator.Get<IGameEventDatabase>().GetGameEvents();
				List<GameEvent> gameEvents = new List<GameEvent>();
				ApplicationContextProxy.UserProfile.AllEvents.Clear();
				List<string> serverEventIds = new List<string>(gameEvents.Count);
				foreach (ServerEvent serverEvent in eventList)
				{
					Entity staticData = staticEvents.Find((Entity ev) => ev.Id == serverEvent.StaticId);
					// Every server id is recorded here, even when no static entry matches, so
					// decks for unknown or expired events are not removed below.
					serverEventIds.Add(serverEvent.Id.ToString());
					if (staticData == null)
					{
						Debug.LogWarning("Unknown event with id : " + serverEvent.StaticId + " (might be expired)");
					}
					else
					{
						GameEvent gameEvent = new GameEvent(staticData, serverEvent);
						gameEvents.Add(gameEvent);
						ApplicationContextProxy.UserProfile.AllEvents.Add(gameEvent);
					}
				}
				// Sorts ascending by time to next expiration, so the event that expires soonest
				// comes first.
				ApplicationContextProxy.UserProfile.AllEvents.Sort((GameEvent l, GameEvent r) => TimeSpan.Compare(l.GetTimeToNextExpiration(), r.GetTimeToNextExpiration()));
				UserEventDecks eventDecks = ApplicationContextProxy.UserProfile.EventDecks;
				if (eventDecks != null)
				{
					List<string> eventsList = eventDecks.GetEventsList();
					for (int i = 0; i < eventsList.Count; i++)
					{
						// Deck entries are keyed by string, which is why the server ids were
						// converted with ToString.
						if (!serverEventIds.Contains(eventsList[i]))
						{
							Debug.LogFormat("Removing event {0} from event deck repo", new object[]
							{
								eventsList[i]
							});
							eventDecks.RemoveEvent(eventsList[i]);
						}
					}
					ApplicationContextProxy.UserProfile.PersistEventDecks();
				}
				// The result holds only matched events, in server order rather than the sorted
				// order of AllEvents.
				status = ServiceRequestStatus.CreateSuccess(gameEvents);
			});
			promise.AddFailed(delegate(ServiceRequestError reason)
			{
				Debug.LogError(reason);
				status = ServiceRequestStatus.CreateError(reason);
			});
			while (status.IsActive)
			{
				yield return status;
			}
			yield return status;
			yield break;
		}
	}
}
