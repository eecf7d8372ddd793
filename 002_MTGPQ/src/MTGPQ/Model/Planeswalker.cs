using System.Collections.Generic;
using MTGPQ.Data;

namespace MTGPQ.Model
{
	/// <summary>
	/// A planeswalker: its static entity with the player's inventory item (PlaneswalkerInfo), and its decks
	/// </summary>
	public class Planeswalker
	{
		private Entity _entity;
		private PlaneswalkerInfo _info;
		private readonly List<Deck> _themeDecks = new List<Deck>();
		private readonly List<Deck> _customDecks = new List<Deck>();

		public Planeswalker(Entity entity, PlaneswalkerInfo info, bool bLocked)
		{
			_entity = entity;
			_info = info;
			Locked = bLocked;
		}

		public string Id
		{
			get
			{
				return _info.Id;
			}
		}

		public bool Locked { get; set; }

		public List<Deck> ThemeDecks
		{
			get
			{
				return _themeDecks;
			}
		}

		public List<Deck> CustomDecks
		{
			get
			{
				return _customDecks;
			}
		}

		public Deck GetDeck(string deckId)
		{
			Deck deck = _themeDecks.Find(d => d.Id == deckId);
			if (deck == null)
			{
				deck = _customDecks.Find(d => d.Id == deckId);
			}
			return deck;
		}
	}
}
