using System.Collections.Generic;
using Magic.Backend;
using MTGPQ.Data;
using UnityEngine;

namespace MTGPQ.Service
{
	/// <summary>
	/// The quick battle's calls through the backend: an opponent for a fight of the event (the player the server matched,
	/// with the theme decks of its planeswalker; an error 539 when it found none) and the event's leaderboard.
	/// </summary>
	public class NetworkPvpService : MonoBehaviour, IPvpService
	{
		public IServiceRequestFactory GetOpponentFactory(string eventId)
		{
			return ServiceRequestFactory.CreateFactory(() => GetOpponent(eventId));
		}

		public IServiceRequestFactory GetLeaderboardFactory(string eventId)
		{
			return ServiceRequestFactory.CreateFactory(() => GetLeaderboard(eventId));
		}

		private static IEnumerator<IServiceRequestStatus> GetOpponent(string eventId)
		{
			ServiceRequestStatus status = ServiceRequestStatus.Active;
			Backend.ServerPromise<ServiceResponseEventMatch> promise = ApplicationContextProxy.Backend.GetPvpOpponent(eventId);
			promise.AddFulfilled((payload) =>
				{
					PlaneswalkerInfo planeswalker = payload.PlayerPlaneswalker;
					List<DeckInfo> decks = new List<DeckInfo>();
					IDeckDatabase deckDatabase = ApplicationContextProxy.StaticDatabaseLocator.Get<IDeckDatabase>();
					foreach (string deckId in planeswalker.ThemeDecks)
					{
						Entity deck = deckDatabase.GetDeck(deckId);
						if (deck != null)
						{
							decks.Add(new DeckInfo { Id = deckId, StaticId = deckId, PlaneswalkerId = planeswalker.StaticId, Cards = deck.GetComponent<DeckData>().Cards, Wishlist = new List<string>(), IsThemeDeck = true, Completed = true });
						}
					}
					PlayerInfo opponent = new PlayerInfo
					{
						Collection = new CollectionInfo { Cards = new List<CardInfo>(), Planeswalkers = new List<PlaneswalkerInfo> { planeswalker }, Decks = decks },
						CurrentPlaneswalker = planeswalker.Id,
					};
					status = ServiceRequestStatus.CreateSuccess(opponent);
				});
			promise.AddFailed((reason) =>
				{
					status = ServiceRequestStatus.CreateError(reason);
				});

			while (status.IsActive)
			{
				yield return status;
			}
			yield return status;
		}

		private static IEnumerator<IServiceRequestStatus> GetLeaderboard(string eventId)
		{
			ServiceRequestStatus status = ServiceRequestStatus.Active;
			Backend.ServerPromise<ServiceResponseLeaderboard> promise = ApplicationContextProxy.Backend.GetEventLeaderboard(eventId);
			promise.AddFulfilled((payload) =>
				{
					status = ServiceRequestStatus.CreateSuccess(payload);
				});
			promise.AddFailed((reason) =>
				{
					Debug.LogError(reason);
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
