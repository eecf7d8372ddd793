using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Lorrorio.Serialization.Export;
using MTGPQ.Data;
using Newtonsoft.Json;

namespace GameDataGenerator
{
	/// <summary>
	/// Writes the game's static data files from the game's own data classes.
	/// Run from the repo root: dotnet run --project GameData
	/// Every id is fixed here, so two runs write the same bytes.
	/// </summary>
	public static class Program
	{
		// Cards: Varro's (red/green)
		const string CinderPup = "card_cinder_pup";
		const string MossbackBoar = "card_mossback_boar";
		const string EmberVolley = "card_ember_volley";
		const string WildgrowthTotem = "card_wildgrowth_totem";

		// Cards: Ilse's (white/blue)
		const string LanternAcolyte = "card_lantern_acolyte";
		const string ReefScout = "card_reef_scout";
		const string TidalInsight = "card_tidal_insight";
		const string BeaconOfDawn = "card_beacon_of_dawn";

		// Cards that no deck holds yet: one per rule family of the battle (a trigger, an action, a condition)
		const string AshenMourner = "card_ashen_mourner";
		const string WardingLight = "card_warding_light";
		const string PackCall = "card_pack_call";

		const string Varro = "pw_varro";
		const string Ilse = "pw_ilse";

		const string VarroDeck = "deck_varro_starter";
		const string IlseDeck = "deck_ilse_starter";

		const string TutorialDuel = "enc_tutorial_duel";
		const string FirstDuel = "enc_first_duel";
		const string SecondDuel = "enc_second_duel";
		// The event, and its one fighting node: an entity of the event's data and the encounter of the same id
		const string FirstTrial = "event_first_trial";
		const string FirstTrialNode = "event_first_trial_node1";
		const string DefaultEnvironment = "env_default";

		const string BasicBooster = "booster_basic";
		const string BasicBox = "box_basic";
		const string BasicBoosterProduct = "product_basic_booster";
		const string SalvageBooster = "booster_salvage";
		// The booster the tutorial gives (claimed, not bought): one card, always the same
		const string TutorialBooster = "booster_tutorial";
		const string TutorialBox = "box_tutorial";
		const string TutorialBoosterProduct = "product_tutorial_booster";

		const string TutorialPlane = "plane_tutorial";
		const string OriginsPlane = "plane_origins";
		const string OriginsSeries = "series_origins";

		const string PlaneswalkerLevels = "levels_planeswalker";
		const int MaxPlaneswalkerLevel = 60;

		static readonly List<string> VarroCards = new List<string> { CinderPup, MossbackBoar, EmberVolley, WildgrowthTotem };
		static readonly List<string> IlseCards = new List<string> { LanternAcolyte, ReefScout, TidalInsight, BeaconOfDawn };

		static string s_sStaticData;
		static string s_sEncounters;
		static string s_sCards;
		static readonly HashSet<string> s_componentIds = new HashSet<string>();

		public static int Main(string[] args)
		{
			string sRoot = Directory.GetCurrentDirectory();
			if (!Directory.Exists(Path.Combine(sRoot, "002_MTGPQ")))
			{
				Console.Error.WriteLine("Run from the repo root: dotnet run --project GameData");
				return 1;
			}

			s_sStaticData = Path.Combine(sRoot, "002_MTGPQ", "GameData", "StaticData");
			s_sEncounters = Path.Combine(sRoot, "002_MTGPQ", "GameData", "Encounters");
			s_sCards = Path.Combine(sRoot, "002_MTGPQ", "Data", "GameData", "Cards");
			ClearBytes(s_sEncounters);
			ClearBytes(s_sCards);

			WriteCards();
			WritePlaneswalkers();
			WriteDecks();
			WriteEnvironments();
			WriteEmptyDatabases();
			WriteGameConfigurations();
			WriteCardSets();
			WriteLevelProgression();
			WriteBotParameters();
			WriteEncounters();
			WritePlanes();
			WriteEvents();
			WriteBoosters();
			WriteBoxes();
			WriteProducts();
			return 0;
		}

		#region Cards (Data/GameData/Cards/<cardId>.bytes, one CardDatabaseAsset each)

		static void WriteCards()
		{
			WriteCard(CinderPup, "Cinder Pup", CardType.Creature, CardSubType.Elemental, Rarity.Common,
				new ManaData { Red = 5 }, new StatsData { Power = 2, Toughness = 2 }, new[] { "2" },
				Ability(TriggerType.OnEnterBattlefield, null, DealDamage(2, TargetType.Opponent, null)));

			WriteCard(MossbackBoar, "Mossback Boar", CardType.Creature, CardSubType.Beast, Rarity.Common,
				new ManaData { Green = 7 }, new StatsData { Power = 4, Toughness = 5 }, new string[0]);

			WriteCard(EmberVolley, "Ember Volley", CardType.Spell, null, Rarity.Uncommon,
				new ManaData { Red = 6 }, null, new[] { "3" },
				Ability(TriggerType.OnCastCard, null, DealDamage(3, TargetType.Each, Creatures(ControlType.DontControl))));

			WriteCard(WildgrowthTotem, "Wildgrowth Totem", CardType.Support, null, Rarity.Rare,
				new ManaData { Green = 8 }, new StatsData { Shield = 3 }, new[] { "2" },
				Ability(TriggerType.OnBeginUpkeep, new FilterData { ControlType = ControlType.Control }, GainLife(2)));

			WriteCard(LanternAcolyte, "Lantern Acolyte", CardType.Creature, CardSubType.Cleric, Rarity.Common,
				new ManaData { White = 5 }, new StatsData { Power = 1, Toughness = 4 }, new[] { "3" },
				Ability(TriggerType.OnEnterBattlefield, null, GainLife(3)));

			WriteCard(ReefScout, "Reef Scout", CardType.Creature, CardSubType.Merfolk, Rarity.Common,
				new ManaData { Blue = 4 }, new StatsData { Power = 2, Toughness = 1 }, new[] { "1" },
				Ability(TriggerType.OnEnterBattlefield, null, DrawCard(1)));

			WriteCard(TidalInsight, "Tidal Insight", CardType.Spell, null, Rarity.Uncommon,
				new ManaData { Blue = 6 }, null, new[] { "2" },
				Ability(TriggerType.OnCastCard, null, DrawCard(2)));

			WriteCard(BeaconOfDawn, "Beacon of Dawn", CardType.Support, null, Rarity.Rare,
				new ManaData { White = 7 }, new StatsData { Shield = 3 }, new[] { "1", "1" },
				Ability(TriggerType.OnBeginUpkeep, new FilterData { ControlType = ControlType.Control },
					ModifyStats(1, 1, TargetType.Each, Creatures(ControlType.Control))));

			// When it is put into a graveyard from anywhere, its controller gains 2 life
			AbilityData pMourning = Ability(TriggerType.OnEnterGraveyardFromAnywhere, null, GainLife(2));
			pMourning.Filter = new FilterData { LocationType = LocationType.Any };
			WriteCard(AshenMourner, "Ashen Mourner", CardType.Creature, CardSubType.Spirit, Rarity.Common,
				new ManaData { Black = 5 }, new StatsData { Power = 1, Toughness = 1 }, new[] { "2" }, pMourning);

			// The creatures of its caster gain protection from red
			ActionData pWarding = new ActionData
			{
				ActionType = ActionType.GainProtection,
				TargetType = TargetType.Each,
				TargetFilter = Creatures(ControlType.Control),
				DurationType = DurationType.Permanent,
				Conditions = new List<ConditionData>(),
				ActionFilter = new FilterData { ManaColorFilter = new ManaColorFilterData { ManaColors = new List<ManaColor> { ManaColor.Red }, ManaColorFilterType = ManaColorFilterType.ColorOnly } },
			};
			WriteCard(WardingLight, "Warding Light", CardType.Spell, null, Rarity.Uncommon,
				new ManaData { White = 4 }, null, new string[0], Ability(TriggerType.OnCastCard, null, pWarding));

			// Its caster gains 3 life when its deck holds a beast (the companion condition, kept for the fight)
			AbilityData pPackCall = Ability(TriggerType.OnCastCard, null, GainLife(3));
			pPackCall.Conditions.Add(new ConditionData
			{
				ConditionType = ConditionType.Companion,
				SourceType = SourceType.Any,
				ExtraBoolValue = true,
				Filter = new FilterData
				{
					ControlType = ControlType.Control,
					Count = new ComparisonValue { ComparisonType = ComparisonType.GreaterEqual, Value = 1 },
					CardSubTypeFilter = new CardSubTypeFilterData { CardSubTypes = new List<CardSubType> { CardSubType.Beast }, Operator = BooleanOperator.Or },
				},
			});
			WriteCard(PackCall, "Pack Call", CardType.Spell, null, Rarity.Uncommon,
				new ManaData { Green = 4 }, null, new[] { "3" }, pPackCall);
		}

		/// <summary>
		/// The CardData's id is the card's id; its other components are "<cardId>.art", ".mana", ".stats", ".ability1"...
		/// </summary>
		static void WriteCard(string sId, string sTitle, CardType eType, CardSubType? eSubType, Rarity eRarity,
			ManaData pMana, StatsData pStats, string[] vLocalizationVariables, params AbilityData[] vAbilities)
		{
			CardData pCard = new CardData
			{
				Id = sId,
				Title = sTitle,
				Types = new List<CardType> { eType },
				SubTypes = eSubType.HasValue ? new List<CardSubType> { eSubType.Value } : new List<CardSubType>(),
				Rarity = eRarity,
				Series = SeriesType.Origins,
				Tags = new List<string>(),
				InternalStatus = CardInternalStatus.Done,
				LocalizationVariables = new List<string>(vLocalizationVariables),
			};
			CardArtData pArt = new CardArtData { Id = sId + ".art", ArtId = sId.Substring("card_".Length) };
			pMana.Id = sId + ".mana";

			List<AbilityData> lAbilities = new List<AbilityData>(vAbilities);
			for (int i = 0; i < lAbilities.Count; i++)
			{
				lAbilities[i].Id = sId + ".ability" + (i + 1);
			}

			List<StatsData> lStats = new List<StatsData>();
			if (pStats != null)
			{
				pStats.Id = sId + ".stats";
				lStats.Add(pStats);
			}

			CardDatabaseAsset pAsset = new CardDatabaseAsset
			{
				Cards = new List<CardData> { pCard },
				Abilities = lAbilities,
				CardArts = new List<CardArtData> { pArt },
				Evergreens = new List<EvergreenData>(),
				Mana = new List<ManaData> { pMana },
				Stats = lStats,
			};
			Track(pCard, pArt, pMana);
			Track(lAbilities.ToArray());
			Track(lStats.ToArray());

			string sPath = Path.Combine(s_sCards, sId + ".bytes");
			SerializationBackend.Persist(sPath, pAsset);
			Console.WriteLine("wrote " + sPath);
		}

		#endregion

		#region Planeswalkers (StaticData/Planeswalkers.bytes)

		/// <summary>
		/// A planeswalker entity: its PlaneswalkerData, then per ability a PlaneswalkerAbilityData ("<pwId>.ability<n>")
		/// and the AbilityData doing it ("<pwId>.ability<n>.effect"), in ability order.
		/// </summary>
		static void WritePlaneswalkers()
		{
			Entity pVarro = Planeswalker(Varro, "Varro, Ember Warden", new ManaData { Red = 1, Green = 1 });
			AddPlaneswalkerAbility(pVarro, 1, 6, new[] { "3" },
				Ability(TriggerType.Activated, null, DealDamage(3, TargetType.Opponent, null)));
			AddPlaneswalkerAbility(pVarro, 2, 10, new[] { "2", "2" },
				Ability(TriggerType.Activated, null, ModifyStats(2, 2, TargetType.Each, Creatures(ControlType.Control))));
			AddPlaneswalkerAbility(pVarro, 3, 14, new[] { "4" },
				Ability(TriggerType.Activated, null, DealDamage(4, TargetType.Each, Creatures(ControlType.DontControl))));

			Entity pIlse = Planeswalker(Ilse, "Ilse, Tide Scholar", new ManaData { White = 1, Blue = 1 });
			AddPlaneswalkerAbility(pIlse, 1, 5, new[] { "4" },
				Ability(TriggerType.Activated, null, GainLife(4)));
			AddPlaneswalkerAbility(pIlse, 2, 9, new[] { "2" },
				Ability(TriggerType.Activated, null, DrawCard(2)));
			AddPlaneswalkerAbility(pIlse, 3, 13, new[] { "1", "3" },
				Ability(TriggerType.Activated, null, ModifyStats(1, 3, TargetType.Each, Creatures(ControlType.Control))));

			WriteDB(Path.Combine(s_sStaticData, "Planeswalkers.bytes"), pVarro, pIlse);
		}

		static Entity Planeswalker(string sId, string sName, ManaData pColors)
		{
			Entity pEntity = NewEntity(sId, sName);
			string sArt = sId.Substring("pw_".Length);
			AddComponent(pEntity, new PlaneswalkerData
			{
				Id = sId + ".data",
				Name = sName,
				Series = SeriesType.Origins,
				Mana = pColors,
				Art = new CardArtData { ArtId = sArt },
				ArtMenu = sArt + "_menu",
				ArtGameScene = sArt + "_game",
				BackstoryKey = sId + "_backstory",
				Playable = true,
			});
			return pEntity;
		}

		static void AddPlaneswalkerAbility(Entity pPlaneswalker, int iIndex, int iCost, string[] vLocalizationVariables, AbilityData pEffect)
		{
			string sId = pPlaneswalker.Id + ".ability" + iIndex;
			AddComponent(pPlaneswalker, new PlaneswalkerAbilityData
			{
				Id = sId,
				TitleKey = pPlaneswalker.Id + "_ability" + iIndex + "_title",
				DescriptionKey = pPlaneswalker.Id + "_ability" + iIndex + "_desc",
				Cost = iCost,
				LocalizationVariables = new List<string>(vLocalizationVariables),
			});
			pEffect.Id = sId + ".effect";
			AddComponent(pPlaneswalker, pEffect);
		}

		#endregion

		#region Decks (StaticData/Decks.bytes)

		static void WriteDecks()
		{
			Entity pVarroDeck = NewEntity(VarroDeck, "Varro Starter Deck");
			AddComponent(pVarroDeck, new DeckData { Id = VarroDeck + ".data", Cards = new List<string>(VarroCards) });

			Entity pIlseDeck = NewEntity(IlseDeck, "Ilse Starter Deck");
			AddComponent(pIlseDeck, new DeckData { Id = IlseDeck + ".data", Cards = new List<string>(IlseCards) });

			WriteDB(Path.Combine(s_sStaticData, "Decks.bytes"), pVarroDeck, pIlseDeck);
		}

		#endregion

		#region Environments (StaticData/Environments.bytes): the battle's backdrop an encounter names

		static void WriteEnvironments()
		{
			WriteDB(Path.Combine(s_sStaticData, "Environments.bytes"), NewEntity(DefaultEnvironment, "Default Environment"));
		}

		#endregion

		#region Promotions (none yet), the activity log's static data and game configurations (StaticData/Promotions.bytes, ActivityLogEntries.bytes, ActivityLogWidgets.bytes, GameConfigurations.bytes)

		static void WriteEmptyDatabases()
		{
			WriteDB(Path.Combine(s_sStaticData, "Promotions.bytes"));
			WriteActivityLog();
		}

		/// <summary>
		/// The activity log's static data: no entries, and the static widgets' entity listing none of them
		/// </summary>
		static void WriteActivityLog()
		{
			WriteDB(Path.Combine(s_sStaticData, "ActivityLogEntries.bytes"));
			Entity pStaticWidgets = NewEntity("activity_log_static_widgets", "activity_log_static_widgets");
			AddComponent(pStaticWidgets, new ActivityLogStaticWidgetsData { Id = "activity_log_static_widgets.data", Entries = new List<string>() });
			WriteDB(Path.Combine(s_sStaticData, "ActivityLogWidgets.bytes"), pStaticWidgets);
		}

		/// <summary>
		/// The configuration keys the boot and a fight read, with the values the code's defaults give;
		/// the salvage schedule has no entry, so its first group of card sets is in force; the color mastery's tiers
		/// (Bronze, Silver, Gold, Platinum) by their lowest values
		/// </summary>
		static void WriteGameConfigurations()
		{
			Entity pSalvageSchedule = Configuration("salvage_schedule_indices", string.Empty);
			AddComponent(pSalvageSchedule, new SalvageScheduleData { Id = "salvage_schedule_indices.schedule", Items = new List<SalvageScheduleItemData>() });
			// A crafted booster's price: the format's base cost times the colour's, the rarity's and (no duplicates) NoDuplicate factors
			Entity pCraftingCost = Configuration("crafting_base_cost", string.Empty);
			AddComponent(pCraftingCost, new SalvageConversionData
			{
				Id = "crafting_base_cost.cost",
				Format = new Dictionary<FormatType, double> { { FormatType.Standard, 100 } },
				Color = new Dictionary<ManaColor, double>
				{
					{ ManaColor.None, 1 }, { ManaColor.Colorless, 1.5 }, { ManaColor.White, 1.5 }, { ManaColor.Blue, 1.5 },
					{ ManaColor.Black, 1.5 }, { ManaColor.Red, 1.5 }, { ManaColor.Green, 1.5 }, { ManaColor.Multicolor, 2 },
				},
				Rarity = new Dictionary<Rarity, double> { { Rarity.Common, 1 }, { Rarity.Uncommon, 2 }, { Rarity.Rare, 4 }, { Rarity.Mythic, 8 }, { Rarity.Masterpiece, 16 } },
				NoDuplicate = 1.5,
			});
			// What a duplicate card salvages to: the format's value times the rarity's
			Entity pSalvageValue = Configuration("salvage_base_cost", string.Empty);
			AddComponent(pSalvageValue, new SalvageConversionData
			{
				Id = "salvage_base_cost.value",
				Format = new Dictionary<FormatType, double> { { FormatType.Standard, 5 } },
				Color = new Dictionary<ManaColor, double>(),
				Rarity = new Dictionary<Rarity, double> { { Rarity.Common, 1 }, { Rarity.Uncommon, 2 }, { Rarity.Rare, 5 }, { Rarity.Mythic, 10 }, { Rarity.Masterpiece, 20 } },
				NoDuplicate = 1,
			});
			WriteDB(Path.Combine(s_sStaticData, "GameConfigurations.bytes"),
				Configuration("planeswalker_base_hp", "40"),
				Configuration("helpshift_enabled", "false"),
				Configuration("color_mastery_tiers", "0,250,750,1500"),
				// The friends' invites the server rewards a player for
				Configuration("rewarded_invite_max_count", "3"),
				// How often the static data's overrides are checked, in seconds (DatabaseOverrider.CheckUpdates)
				Configuration("static_data_override_update_interval", "60"),
				pSalvageSchedule,
				pCraftingCost,
				pSalvageValue);
		}

		static Entity Configuration(string sName, string sValue)
		{
			Entity pEntity = NewEntity("config_" + sName, sName);
			AddComponent(pEntity, new GameConfigurationData { Id = "config_" + sName + ".data", Name = sName, Value = sValue });
			return pEntity;
		}

		#endregion

		#region Card sets (StaticData/CardSets.bytes, CardSetGroups.bytes): the one set of the cards, in the one group

		static void WriteCardSets()
		{
			Entity pOrigins = NewEntity("set_origins", "Origins");
			AddComponent(pOrigins, new CardSetData
			{
				Id = "set_origins.data",
				InternalName = "Origins",
				NameLocalizationKey = "set_origins_name",
				Acronym = "ORI",
				Series = SeriesType.Origins,
				Format = FormatType.Standard,
				CraftingCurrency = CurrencyType.Basic,
				SalvagingCurrency = CurrencyType.Basic,
			});
			WriteDB(Path.Combine(s_sStaticData, "CardSets.bytes"), pOrigins);

			Entity pGroup = NewEntity("set_group_1", "Card sets in force");
			AddComponent(pGroup, new CardSetGroupData { Id = "set_group_1.data", CardSetsRefs = new List<string> { pOrigins.Id } });
			WriteDB(Path.Combine(s_sStaticData, "CardSetGroups.bytes"), pGroup);
		}

		#endregion

		#region Level progression (StaticData/LevelProgression.bytes): the experience a planeswalker has at each level

		/// <summary>
		/// Level 1 starts at 0; each next level takes 100 experience more than the one before
		/// </summary>
		static void WriteLevelProgression()
		{
			List<LevelData> lLevels = new List<LevelData> { new LevelData { TotalExp = 0, AdditionalExp = 0 } };
			for (int iLevel = 2; iLevel <= MaxPlaneswalkerLevel; iLevel++)
			{
				int iAdditional = 100 * (iLevel - 1);
				lLevels.Add(new LevelData { TotalExp = lLevels[lLevels.Count - 1].TotalExp + iAdditional, AdditionalExp = iAdditional });
			}

			Entity pEntity = NewEntity(PlaneswalkerLevels, "Planeswalker Levels");
			AddComponent(pEntity, new LevelProgressionData { Id = PlaneswalkerLevels + ".data", MaxLevel = MaxPlaneswalkerLevel, Levels = lLevels });
			WriteDB(Path.Combine(s_sStaticData, "LevelProgression.bytes"), pEntity);
		}

		#endregion

		#region Bot parameters (StaticData/BotParameters.bytes): one bracket for every player level

		/// <summary>
		/// The quick battle's bots when the server finds no player: one bracket of player levels, from 1 past the last level
		/// </summary>
		static void WriteBotParameters()
		{
			Entity pEntity = NewEntity("bot_parameters_all_levels", "Bot Parameters");
			AddComponent(pEntity, new BotParameterData { Id = "bot_parameters_all_levels.data", PlayerMinLevel = 1, PlayerMaxLevel = MaxPlaneswalkerLevel + 1 });
			WriteDB(Path.Combine(s_sStaticData, "BotParameters.bytes"), pEntity);
		}

		#endregion

		#region Encounters (GameData/Encounters/<id>.bytes + StaticData/EncounterDBManifest.json)

		/// <summary>
		/// An encounter entity holds its EncounterData, its objectives (ObjectivesRef) and the rewards they name (RewardRef).
		/// </summary>
		static void WriteEncounters()
		{
			// The tutorial's duel, then the story's two duels; a fight of the first duel lost gives its rewards on lost
			Entity pTutorialDuel = StoryEncounter(TutorialDuel, "Tutorial Duel", Ilse, IlseDeck, "Ilse Starter Deck", IlseCards, 100);
			pTutorialDuel.GetComponent<EncounterData>().IsTutorial = true;
			Entity pFirstDuel = StoryEncounter(FirstDuel, "First Duel", Ilse, IlseDeck, "Ilse Starter Deck", IlseCards, 250);
			pFirstDuel.GetComponent<EncounterData>().RewardsOnLostRef = FirstDuel + ".lost";
			AddComponent(pFirstDuel, new RewardsData
			{
				Id = FirstDuel + ".lost",
				Rewards = new List<RewardData>
				{
					new RewardData { Id = FirstDuel + ".lost.soft", RewardType = RewardType.CurrencySoft, Amount = 50 },
				},
			});
			Entity pSecondDuel = StoryEncounter(SecondDuel, "Second Duel", Varro, VarroDeck, "Varro Starter Deck", VarroCards, 300);
			pSecondDuel.GetComponent<EncounterData>().DefaultUnlocked = false;
			// The event's node: the first duel's fight, its win objective rewarded in the event's data
			Entity pFirstTrialNode = NewEncounter(FirstTrialNode, "First Trial", Ilse, IlseDeck, "Ilse Starter Deck", IlseCards);

			List<string> lEncounterIds = new List<string>();
			foreach (Entity pEncounter in new[] { pTutorialDuel, pFirstDuel, pSecondDuel, pFirstTrialNode })
			{
				WriteDB(Path.Combine(s_sEncounters, pEncounter.Id + ".bytes"), pEncounter);
				lEncounterIds.Add(pEncounter.Id);
			}
			File.WriteAllBytes(Path.Combine(s_sStaticData, "EncounterDBManifest.json"),
				Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(lEncounterIds, Formatting.Indented)));
		}

		/// <summary>
		/// A story encounter, its win rewarded with soft currency
		/// </summary>
		static Entity StoryEncounter(string sId, string sName, string sOpponent, string sDeck, string sDeckName, List<string> lCards, int iWinReward)
		{
			Entity pEncounter = NewEncounter(sId, sName, sOpponent, sDeck, sDeckName, lCards);
			AddComponent(pEncounter, new RewardsData
			{
				Id = sId + ".reward1",
				Rewards = new List<RewardData>
				{
					new RewardData { Id = sId + ".reward1.soft", RewardType = RewardType.CurrencySoft, Amount = iWinReward },
				},
			});
			return pEncounter;
		}

		/// <summary>
		/// An encounter against a planeswalker and its theme deck, unlocked from the start, its one objective winning it,
		/// rewarded by what its RewardRef names (id.reward1)
		/// </summary>
		static Entity NewEncounter(string sId, string sName, string sOpponent, string sDeck, string sDeckName, List<string> lCards)
		{
			Entity pEncounter = NewEntity(sId, sName);
			AddComponent(pEncounter, new EncounterData
			{
				Id = sId + ".data",
				Name = sName,
				Planeswalker = new PlaneswalkerInfo
				{
					Id = sId + ".opponent",
					StaticId = sOpponent,
					Xp = 0,
					DamageTaken = 0,
					CustomDecks = new List<string>(),
					ThemeDecks = new List<string> { sDeck },
				},
				Deck = new DeckInfo
				{
					Id = sId + ".deck",
					StaticId = sDeck,
					Name = sDeckName,
					PlaneswalkerId = sOpponent,
					Cards = new List<string>(lCards),
					Wishlist = new List<string>(),
					IsThemeDeck = true,
				},
				Environment = DefaultEnvironment,
				ObjectivesRef = new List<string> { sId + ".objective1" },
				SpecialRulesRef = new List<string>(),
				TutorialEventsRef = new List<string>(),
				DefaultUnlocked = true,
				EncounterUnlocks = new List<EncounterUnlock>(),
			});
			AddComponent(pEncounter, new ObjectiveData
			{
				Id = sId + ".objective1",
				Title = sId + "_objective1_title",
				Description = sId + "_objective1_desc",
				Conditions = new List<ObjectiveCondition>
				{
					new ObjectiveCondition
					{
						ObjectiveType = ObjectiveType.Win,
						Value = new ComparisonValue { ComparisonType = ComparisonType.GreaterEqual, Value = 1 },
					},
				},
				RewardRef = sId + ".reward1",
			});
			return pEncounter;
		}

		#endregion

		#region Events (GameData/Events/<eventId>.bytes, one event each, every file read by the event database)

		/// <summary>
		/// The event's file holds the event's entity (no component: its static GameEventData is no component of the data
		/// format, so the game takes its defaults: free, not joined by itself), its chapter listing its one fighting node, the
		/// node, and the reward (read by entity id) of the node's encounter's win objective: event score
		/// </summary>
		static void WriteEvents()
		{
			string sEvents = Path.Combine(s_sStaticData, "..", "Events");
			Directory.CreateDirectory(sEvents);
			ClearBytes(sEvents);
			Entity pChapter = NewEntity(FirstTrial + "_chapter1", "First Trial");
			AddComponent(pChapter, new ChapterData { Id = FirstTrial + "_chapter1.data", Name = "First Trial", Nodes = new List<string> { FirstTrialNode } });
			Entity pNode = NewEntity(FirstTrialNode, "First Trial");
			AddComponent(pNode, new FightingNodeData { Id = FirstTrialNode + ".node", MaxFightingPoints = 3 });
			Entity pReward = NewEntity(FirstTrialNode + ".reward1", FirstTrialNode + ".reward1");
			AddComponent(pReward, new RewardsData
			{
				Id = FirstTrialNode + ".reward1",
				Rewards = new List<RewardData>
				{
					new RewardData { Id = FirstTrialNode + ".reward1.score", RewardType = RewardType.EventScore, Amount = 100 },
				},
			});
			WriteDB(Path.Combine(sEvents, FirstTrial + ".bytes"), NewEntity(FirstTrial, "First Trial"), pChapter, pNode, pReward);
		}

		#endregion

		#region Planes and series (StaticData/Planes.bytes, Series.bytes): the tutorial's plane (hidden in the story mode), then the story's

		/// <summary>
		/// A plane's PlaneData has the plane's id: the story's progression names a plane by it
		/// </summary>
		static void WritePlanes()
		{
			Entity pTutorial = NewEntity(TutorialPlane, "Tutorial");
			AddComponent(pTutorial, new PlaneData { Id = TutorialPlane, Name = "Tutorial", Series = SeriesType.Origins, HiddenInStoryMode = true });
			Entity pOrigins = NewEntity(OriginsPlane, "Origins");
			AddComponent(pOrigins, new PlaneData { Id = OriginsPlane, Name = "Origins", Series = SeriesType.Origins });
			WriteDB(Path.Combine(s_sStaticData, "Planes.bytes"), pTutorial, pOrigins);

			Entity pSeries = NewEntity(OriginsSeries, "Origins");
			AddComponent(pSeries, new SeriesData { Id = OriginsSeries + ".data", SerieType = SeriesType.Origins, TitleLocKey = "series_origins_title", Background = "series_origins" });
			WriteDB(Path.Combine(s_sStaticData, "Series.bytes"), pSeries);
		}

		#endregion

		#region Boosters (StaticData/BoosterProducts.bytes)

		static void WriteBoosters()
		{
			List<CardWeightData> lWeights = new List<CardWeightData>();
			foreach (string sCardId in VarroCards)
			{
				lWeights.Add(new CardWeightData { CardId = sCardId, Weight = 1.0 });
			}
			foreach (string sCardId in IlseCards)
			{
				lWeights.Add(new CardWeightData { CardId = sCardId, Weight = 1.0 });
			}

			Entity pBooster = NewEntity(BasicBooster, "Basic Booster");
			AddComponent(pBooster, new BoosterProductData
			{
				Id = BasicBooster + ".data",
				NbCards = 3,
				Background = "booster_basic",
				Weights = lWeights,
				NoDuplicatedCard = true,
			});

			// The booster crafted on the salvage screen: one card of any of the cards
			List<CardWeightData> lSalvageWeights = new List<CardWeightData>(lWeights);
			foreach (string sCardId in new[] { AshenMourner, WardingLight, PackCall })
			{
				lSalvageWeights.Add(new CardWeightData { CardId = sCardId, Weight = 1.0 });
			}
			Entity pSalvageBooster = NewEntity(SalvageBooster, "Salvage Booster", "SalvageBooster");
			AddComponent(pSalvageBooster, new BoosterProductData
			{
				Id = SalvageBooster + ".data",
				NbCards = 1,
				Background = "booster_salvage",
				Weights = lSalvageWeights,
			});

			// The tutorial's booster: its one card is the only one it holds
			Entity pTutorialBooster = NewEntity(TutorialBooster, "Tutorial Booster");
			AddComponent(pTutorialBooster, new BoosterProductData
			{
				Id = TutorialBooster + ".data",
				NbCards = 1,
				Background = "booster_tutorial",
				Weights = new List<CardWeightData> { new CardWeightData { CardId = CinderPup, Weight = 1.0 } },
			});

			WriteDB(Path.Combine(s_sStaticData, "BoosterProducts.bytes"), pBooster, pSalvageBooster, pTutorialBooster);
		}

		#endregion

		#region Boxes (StaticData/BoxProducts.bytes): what a product's BoxProduct reward opens

		static void WriteBoxes()
		{
			Entity pBox = NewEntity(BasicBox, "Basic Booster Box");
			AddComponent(pBox, new BoxProductData
			{
				Id = BasicBox + ".data",
				Boosters = new List<string> { BasicBooster },
			});

			Entity pTutorialBox = NewEntity(TutorialBox, "Tutorial Booster Box");
			AddComponent(pTutorialBox, new BoxProductData
			{
				Id = TutorialBox + ".data",
				Boosters = new List<string> { TutorialBooster },
			});

			WriteDB(Path.Combine(s_sStaticData, "BoxProducts.bytes"), pBox, pTutorialBox);
		}

		#endregion

		#region Products (StaticData/Products.bytes)

		static void WriteProducts()
		{
			Entity pProduct = NewEntity(BasicBoosterProduct, "Basic Booster", "box_product");
			AddComponent(pProduct, new ProductStoreData
			{
				Id = BasicBoosterProduct + ".store",
				NameLocKey = "product_basic_booster_name",
				Caption = "product_basic_booster_caption",
				Description = "product_basic_booster_desc",
				IconMiddle = "icon_booster_basic",
				ProductBanner = "banner_booster_basic",
				BoosterBackground = "booster_basic",
				VaultType = ProductVaultType.Basic,
				ProductGroupType = ProductGroupType.Default,
			});
			AddComponent(pProduct, new ProductIAPCostData
			{
				Id = BasicBoosterProduct + ".iap",
				Sku = "example.mtgpq.basic_booster",
				Revenue = 0.99,
			});
			AddComponent(pProduct, new RewardsData
			{
				Id = BasicBoosterProduct + ".rewards",
				Rewards = new List<RewardData>
				{
					new RewardData { Id = BasicBoosterProduct + ".rewards.box", RewardType = RewardType.BoxProduct, ProductId = BasicBox, Amount = 1 },
				},
			});

			// The tutorial's booster, tagged for the tutorial: not in the store (no store data), the player claims it
			Entity pTutorialProduct = NewEntity(TutorialBoosterProduct, "Tutorial Booster", "tutorial_booster_1");
			AddComponent(pTutorialProduct, new RewardsData
			{
				Id = TutorialBoosterProduct + ".rewards",
				Rewards = new List<RewardData>
				{
					new RewardData { Id = TutorialBoosterProduct + ".rewards.box", RewardType = RewardType.BoxProduct, ProductId = TutorialBox, Amount = 1 },
				},
			});

			WriteDB(Path.Combine(s_sStaticData, "Products.bytes"), pProduct, pTutorialProduct);
		}

		#endregion

		#region Abilities and actions

		/// <summary>
		/// An ability: its trigger, fired after the event, the trigger's filter (who it listens to; null for the card itself,
		/// its source then being the card), no conditions, its actions in sequence
		/// </summary>
		static AbilityData Ability(TriggerType eTrigger, FilterData pFilter, params ActionData[] vActions)
		{
			AbilityData pAbility = new AbilityData
			{
				TriggerType = eTrigger,
				TriggerTiming = TriggerTiming.After,
				SourceType = pFilter == null ? SourceType.This : SourceType.Any,
				Conditions = new List<ConditionData>(),
				Actions = new List<ActionData>(vActions),
				ExecutionType = ActionExecutionType.Sequence,
			};
			if (pFilter != null)
			{
				pAbility.Filter = pFilter;
			}
			return pAbility;
		}

		static ActionData DealDamage(int iDamage, TargetType eTarget, FilterData pTargetFilter)
		{
			ActionData pAction = new ActionData
			{
				ActionType = ActionType.DealDamage,
				TargetType = eTarget,
				Count = iDamage,
				Conditions = new List<ConditionData>(),
				ActionFilter = new FilterData(),
			};
			if (pTargetFilter != null)
			{
				pAction.TargetFilter = pTargetFilter;
			}
			return pAction;
		}

		static ActionData GainLife(int iLife)
		{
			return new ActionData
			{
				ActionType = ActionType.GainLife,
				TargetType = TargetType.AbilityController,
				Count = iLife,
				Conditions = new List<ConditionData>(),
				ActionFilter = new FilterData(),
			};
		}

		static ActionData DrawCard(int iCards)
		{
			return new ActionData
			{
				ActionType = ActionType.DrawCard,
				TargetType = TargetType.AbilityController,
				Count = iCards,
				Conditions = new List<ConditionData>(),
				ActionFilter = new FilterData(),
			};
		}

		static ActionData ModifyStats(int iPower, int iToughness, TargetType eTarget, FilterData pTargetFilter)
		{
			return new ActionData
			{
				ActionType = ActionType.ModifyStats,
				TargetType = eTarget,
				TargetFilter = pTargetFilter,
				Power = iPower,
				Toughness = iToughness,
				DurationType = DurationType.Permanent,
				Conditions = new List<ConditionData>(),
				ActionFilter = new FilterData(),
			};
		}

		/// <summary>
		/// Creatures on the battlefield that the ability's controller controls or doesn't control
		/// </summary>
		static FilterData Creatures(ControlType eControl)
		{
			return new FilterData
			{
				ControlType = eControl,
				LocationType = LocationType.Battlefield,
				CardTypeFilter = new CardTypeFilterData
				{
					CardTypes = new List<CardType> { CardType.Creature },
					Operator = BooleanOperator.Or,
				},
			};
		}

		#endregion

		#region Writing

		static Entity NewEntity(string sId, string sName, params string[] vTags)
		{
			return new Entity
			{
				Id = sId,
				Name = sName,
				Tags = new List<string>(vTags),
				Components = new List<string>(),
			};
		}

		static void AddComponent(Entity pEntity, IComponent pComponent)
		{
			Track(pComponent);
			pEntity.AddComponent(pComponent, true);
		}

		/// <summary>
		/// Component ids must be unique across every file: the game keeps them all in one ComponentManager
		/// </summary>
		static void Track(params IComponent[] vComponents)
		{
			foreach (IComponent pComponent in vComponents)
			{
				if (!s_componentIds.Add(pComponent.Id))
				{
					throw new InvalidOperationException("Component id used twice: " + pComponent.Id);
				}
			}
		}

		static void WriteDB(string sPath, params Entity[] vEntities)
		{
			DB pDB = new DB
			{
				Entities = new List<Entity>(),
				Components = new Components(),
			};
			foreach (Entity pEntity in vEntities)
			{
				pDB.AddEntity(pEntity);
			}
			SerializationBackend.Persist(sPath, pDB);
			Console.WriteLine("wrote " + sPath);
		}

		static void ClearBytes(string sFolder)
		{
			if (Directory.Exists(sFolder))
			{
				foreach (string sFile in Directory.GetFiles(sFolder, "*.bytes"))
				{
					File.Delete(sFile);
				}
			}
		}

		#endregion
	}
}
