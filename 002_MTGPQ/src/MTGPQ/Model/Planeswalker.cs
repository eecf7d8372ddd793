using System.Collections.Generic;
using MTGPQ.Data;

namespace MTGPQ.Model
{
	/// <summary>
	/// A planeswalker: its static entity with the player's inventory item (PlaneswalkerInfo), and its decks
	/// </summary>
	public class Planeswalker
	{
		private const int kBaseHp = 40;

		private Entity _entity;
		private MatchBonusPool _matchBonusPool;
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

		public PlaneswalkerData Data
		{
			get
			{
				return _entity.GetComponent<PlaneswalkerData>();
			}
		}

		public string StaticId
		{
			get
			{
				return _entity.Id;
			}
		}

		public ManaData ManaModifier
		{
			get
			{
				return Data.Mana;
			}
		}

		/// <summary>
		/// The bonus mana its colours' gems give in a fight
		/// </summary>
		public MatchBonusPool MatchBonusPool
		{
			get
			{
				if (_matchBonusPool == null)
				{
					_matchBonusPool = new MatchBonusPool(ManaModifier);
				}
				return _matchBonusPool;
			}
		}

		/// <summary>
		/// Per ability slot, its ranks (the current one first): the entity's abilities in their order, one rank each
		/// </summary>
		public List<List<PlaneswalkerAbilityData>> GetCurrentAbilites()
		{
			List<List<PlaneswalkerAbilityData>> lAbilities = new List<List<PlaneswalkerAbilityData>>();
			foreach (string sComponentId in _entity.Components)
			{
				PlaneswalkerAbilityData pAbility = ComponentManager.Instance.GetComponent(sComponentId) as PlaneswalkerAbilityData;
				if (pAbility != null)
				{
					lAbilities.Add(new List<PlaneswalkerAbilityData> { pAbility });
				}
			}
			return lAbilities;
		}

		public string Name
		{
			get
			{
				return Data.Name;
			}
		}

		public int MaxHp
		{
			get
			{
				return (int)Utilities.GameUtility.GetConfigurationValueFloat("planeswalker_base_hp", kBaseHp);
			}
		}

		public int DamageTaken
		{
			get
			{
				return _info.DamageTaken;
			}
		}

		public int CurrentHp
		{
			get
			{
				return System.Math.Max(0, MaxHp - _info.DamageTaken);
			}
		}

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

		// Its theme decks then its custom decks; only those the player owns with bOwnedOnly
		public List<Deck> GetAllDecks(bool bOwnedOnly)
		{
			List<Deck> decks = new List<Deck>(_themeDecks);
			decks.AddRange(_customDecks);
			if (bOwnedOnly)
			{
				decks.RemoveAll(d => !d.Owned);
			}
			return decks;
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
