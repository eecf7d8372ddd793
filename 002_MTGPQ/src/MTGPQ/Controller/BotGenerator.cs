using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Service;
using UnityEngine;

namespace MTGPQ.Controller
{
	/// <summary>
	/// Makes a quick battle's opponent when the server finds no player: a planeswalker of the series, of a level of the
	/// bot parameters' bracket, with a deck of the game's cards its colors can cast.
	/// </summary>
	public class BotGenerator
	{
		public List<Entity> cardEntities;
		public BotParameterData parameterData;
		public List<Entity> planeswalkerEntities;
		public List<SeriesType> series;

		// A level of the bracket of player levels the bot parameters are for
		public int CreateRandomPlaneswalkerLevel(int playerLevel)
		{
			if (parameterData == null)
			{
				return playerLevel;
			}
			return Random.Range(Mathf.Max(1, parameterData.PlayerMinLevel), Mathf.Max(parameterData.PlayerMinLevel, parameterData.PlayerMaxLevel) + 1);
		}

		public PlayerInfo CreateBot(int experience)
		{
			List<Entity> planeswalkers = planeswalkerEntities.FindAll(pw => pw.GetComponent<PlaneswalkerData>().Playable && series.Contains(pw.GetComponent<PlaneswalkerData>().Series));
			if (planeswalkers.Count == 0)
			{
				planeswalkers = planeswalkerEntities;
			}
			Entity planeswalker = planeswalkers[Random.Range(0, planeswalkers.Count)];
			ManaData colors = planeswalker.GetComponent<PlaneswalkerData>().Mana;

			List<string> castable = new List<string>();
			foreach (Entity card in cardEntities)
			{
				ManaData cost = card.GetComponent<ManaData>();
				if (cost != null && (cost.White == 0 || colors.White > 0) && (cost.Blue == 0 || colors.Blue > 0) && (cost.Black == 0 || colors.Black > 0)
					&& (cost.Red == 0 || colors.Red > 0) && (cost.Green == 0 || colors.Green > 0))
				{
					castable.Add(card.Id);
				}
			}
			List<string> cards = new List<string>();
			while (cards.Count < Constants.kMaxCardsInDeck && castable.Count > 0)
			{
				int index = Random.Range(0, castable.Count);
				cards.Add(castable[index]);
				castable.RemoveAt(index);
			}

			PlaneswalkerInfo planeswalkerInfo = new PlaneswalkerInfo
			{
				Id = "bot_" + planeswalker.Id,
				StaticId = planeswalker.Id,
				Xp = experience,
				CustomDecks = new List<string> { "bot_deck" },
				ThemeDecks = new List<string>(),
			};
			DeckInfo deckInfo = new DeckInfo
			{
				Id = "bot_deck",
				StaticId = string.Empty,
				PlaneswalkerId = planeswalker.Id,
				Cards = cards,
				Wishlist = new List<string>(),
				Completed = true,
			};
			return new PlayerInfo
			{
				Collection = new CollectionInfo
				{
					Cards = new List<CardInfo>(),
					Planeswalkers = new List<PlaneswalkerInfo> { planeswalkerInfo },
					Decks = new List<DeckInfo> { deckInfo },
				},
				CurrentPlaneswalker = planeswalkerInfo.Id,
			};
		}
	}
}
