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
		private const int kHpRegenerationMinutes = 5;
		private const int kMaxCreatures = 7;
		private const int kMaxSpells = 5;
		private const int kMaxSupports = 4;

		private Entity _entity;
		private MatchBonusPool _matchBonusPool;
		private PlaneswalkerInfo _info;
		private readonly List<Deck> _themeDecks = new List<Deck>();
		private readonly List<Deck> _customDecks = new List<Deck>();
		private int _hpRegenerated;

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

		// The player's inventory item of the planeswalker
		public PlaneswalkerInfo Info
		{
			get
			{
				return _info;
			}
		}

		// An item of the player's inventory: it has its inventory id
		public bool Owned
		{
			get
			{
				return _info != null && !string.IsNullOrEmpty(_info.Id);
			}
		}

		public string ArtMenu
		{
			get
			{
				return Data.ArtMenu;
			}
		}

		public string ArtGameScene
		{
			get
			{
				return Data.ArtGameScene;
			}
		}

		public CardArtData Art
		{
			get
			{
				return Data.Art;
			}
		}

		// The assets its fight needs besides its cards'
		public List<string> GetDependencyAssets()
		{
			return Data.DependencyAssets ?? new List<string>();
		}

		public int CurrentExperience
		{
			get
			{
				return _info != null ? _info.Xp : 0;
			}
		}

		/// <summary>
		/// The level its experience reaches in the game's level progression
		/// </summary>
		public int Level
		{
			get
			{
				return ApplicationContextProxy.StaticDatabaseLocator.Get<ILevelProgressionDatabase>().GetLevelByTotalExperience(string.Empty, CurrentExperience);
			}
		}

		// The total experience a planeswalker has at the start of the level
		public int CalculateExperienceRequiredToLevel(int level)
		{
			return ApplicationContextProxy.StaticDatabaseLocator.Get<ILevelProgressionDatabase>().GetTotalExperienceForLevel(string.Empty, level);
		}

		public void GainExperience(int experience)
		{
			_info.Xp += experience;
		}

		// The cards of each kind its decks can hold (game configuration "planeswalker_max_creatures", "_spells", "_supports")
		public int CreaturesMax
		{
			get
			{
				return Utilities.GameUtility.GetConfigurationValueInt("planeswalker_max_creatures", kMaxCreatures);
			}
		}

		public int SpellsMax
		{
			get
			{
				return Utilities.GameUtility.GetConfigurationValueInt("planeswalker_max_spells", kMaxSpells);
			}
		}

		public int SupportsMax
		{
			get
			{
				return Utilities.GameUtility.GetConfigurationValueInt("planeswalker_max_supports", kMaxSupports);
			}
		}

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

		public string LocalizedName
		{
			get
			{
				return Lorrorio.Localization.Localization.GetString(Name);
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

		// Its health once the time since it last took damage has healed it (see CalculateHpRegenerated)
		public int PredictedCurrentHp
		{
			get
			{
				return System.Math.Min(MaxHp, CurrentHp + _hpRegenerated);
			}
		}

		/// <summary>
		/// The health it regained since it last took damage: one point per "planeswalker_hp_regen_minutes" of the game configuration, up to the damage taken
		/// </summary>
		public int CalculateHpRegenerated()
		{
			_hpRegenerated = 0;
			if (_info != null && _info.DamageTaken > 0)
			{
				System.TimeSpan elapsed = NetworkTime.UtcTime() - NetworkTime.UnixTimeStampToDateTimeMilliseconds(_info.DamageTakenTimestamp);
				int minutes = Utilities.GameUtility.GetConfigurationValueInt("planeswalker_hp_regen_minutes", kHpRegenerationMinutes);
				_hpRegenerated = System.Math.Min(_info.DamageTaken, System.Math.Max(0, (int)(elapsed.TotalMinutes / minutes)));
			}
			return _hpRegenerated;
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

		// The store's product of the planeswalker, and whether the store sells it now or will later
		public Product GetProduct()
		{
			return ApplicationContextProxy.ApplicationContext.DataCache.GetPlaneswalkerProduct(StaticId);
		}

		public bool IsAvailableInStore
		{
			get
			{
				Product pProduct = GetProduct();
				return pProduct != null && pProduct.Enabled && (pProduct.Dates == null || pProduct.Dates.Count == 0 || NetworkTime.IsInDateRangeList(pProduct.Dates));
			}
		}

		public bool WillBeAvailableSoon
		{
			get
			{
				Product pProduct = GetProduct();
				long lNow = NetworkTime.DateTimeToTimeStamp(NetworkTime.UtcTime());
				return pProduct != null && pProduct.Enabled && pProduct.Dates != null && pProduct.Dates.Exists(d => d.StartDate > lNow);
			}
		}

		// The cards of its deck the deck screen edits (its first owned deck), by the inventory id of the player's card of each
		public List<string> Cards
		{
			get
			{
				List<string> cards = new List<string>();
				List<Deck> decks = GetAllDecks(true);
				if (decks.Count > 0)
				{
					foreach (string staticId in decks[0].Cards)
					{
						CollectionCard card = ApplicationContextProxy.UserProfile.Collection.GetCardByStaticId(staticId);
						if (card != null && card.Owned)
						{
							cards.Add(card.Info.Id);
						}
					}
				}
				return cards;
			}
		}

		// Its decks read again from the player's collection, whose models a saved deck rebuilds
		public void RefreshCards()
		{
			Planeswalker current = Owned ? ApplicationContextProxy.UserProfile.Collection.GetPlaneswalker(Id) : null;
			if (current != null && current != this)
			{
				_themeDecks.Clear();
				_themeDecks.AddRange(current.ThemeDecks);
				_customDecks.Clear();
				_customDecks.AddRange(current.CustomDecks);
			}
		}
	}
}
