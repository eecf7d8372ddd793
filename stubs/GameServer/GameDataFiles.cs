// The shipped game data the server's stand-in takes prices and contents from, read through the game's own data classes:
// the crafting and salvage costs and the planeswalkers' health (game configurations), the salvage boosters, the boosters of the products' boxes, the card sets, the cards, the rewards of the encounters' objectives
// and of their fights lost, the events; and the encounters of the story's planes, the server's own content (Planes.json).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lorrorio.Serialization.Export;
using MTGPQ.Data;

namespace GameServer
{
    public class GameDataFiles
    {
        public SalvageConversionData CraftingCost;
        public SalvageConversionData SalvageValue;
        public int RewardedInviteMaxCount;
        public int PlaneswalkerBaseHp;
        public readonly List<CardSetData> CardSets = new List<CardSetData>();
        public readonly List<BoosterProductData> SalvageBoosters = new List<BoosterProductData>();
        // The boosters a product's boxes open, in order, by product id
        public readonly Dictionary<string, List<BoosterProductData>> ProductBoosters = new Dictionary<string, List<BoosterProductData>>();
        public readonly Dictionary<string, CardData> Cards = new Dictionary<string, CardData>();
        public readonly Dictionary<string, ManaData> Mana = new Dictionary<string, ManaData>();
        // The rewards of the encounters' objectives, by objective id
        public readonly Dictionary<string, List<RewardData>> ObjectiveRewards = new Dictionary<string, List<RewardData>>();
        // The objectives and the rewards of an encounter's fight lost, by encounter id; the encounters each plane of the story holds, in
        // order: the server's own content (Planes.json beside it)
        public readonly Dictionary<string, List<string>> EncounterObjectives = new Dictionary<string, List<string>>();
        public readonly Dictionary<string, List<RewardData>> RewardsOnLost = new Dictionary<string, List<RewardData>>();
        public Dictionary<string, List<string>> PlaneEncounters;

        // The game data of the repository the server runs from (the folder holding 002_MTGPQ, above the current folder or the program)
        public static GameDataFiles Load()
        {
            string root = FindRoot(Directory.GetCurrentDirectory()) ?? FindRoot(AppContext.BaseDirectory);
            GameDataFiles data = new GameDataFiles();
            if (root == null)
            {
                Console.WriteLine("No game data found: crafting and salvage answer errors");
                return data;
            }
            string staticData = Path.Combine(root, "002_MTGPQ", "GameData", "StaticData");

            DB configurations = Read(Path.Combine(staticData, "GameConfigurations.bytes"));
            foreach (Entity entity in configurations.Entities)
            {
                GameConfigurationData configuration = entity.GetComponent<GameConfigurationData>();
                if (configuration != null && configuration.Name == "crafting_base_cost")
                {
                    data.CraftingCost = entity.GetComponent<SalvageConversionData>();
                }
                if (configuration != null && configuration.Name == "salvage_base_cost")
                {
                    data.SalvageValue = entity.GetComponent<SalvageConversionData>();
                }
                if (configuration != null && configuration.Name == "planeswalker_base_hp")
                {
                    data.PlaneswalkerBaseHp = int.Parse(configuration.Value);
                }
                if (configuration != null && configuration.Name == "rewarded_invite_max_count")
                {
                    data.RewardedInviteMaxCount = int.Parse(configuration.Value);
                }
            }
            foreach (Entity entity in Read(Path.Combine(staticData, "CardSets.bytes")).Entities)
            {
                data.CardSets.Add(entity.GetComponent<CardSetData>());
            }
            Dictionary<string, BoosterProductData> boosters = new Dictionary<string, BoosterProductData>();
            foreach (Entity entity in Read(Path.Combine(staticData, "BoosterProducts.bytes")).Entities)
            {
                if (entity.Tags != null && entity.Tags.Contains("SalvageBooster"))
                {
                    data.SalvageBoosters.Add(entity.GetComponent<BoosterProductData>());
                }
                boosters[entity.Id] = entity.GetComponent<BoosterProductData>();
            }
            Dictionary<string, BoxProductData> boxes = new Dictionary<string, BoxProductData>();
            foreach (Entity entity in Read(Path.Combine(staticData, "BoxProducts.bytes")).Entities)
            {
                boxes[entity.Id] = entity.GetComponent<BoxProductData>();
            }
            foreach (Entity entity in Read(Path.Combine(staticData, "Products.bytes")).Entities)
            {
                List<BoosterProductData> opened = new List<BoosterProductData>();
                foreach (RewardData reward in entity.GetComponent<RewardsData>().Rewards.Where(r => r.RewardType == RewardType.BoxProduct))
                {
                    for (int i = 0; i < reward.Amount; i++)
                    {
                        opened.AddRange(boxes[reward.ProductId].Boosters.Select(booster => boosters[booster]));
                    }
                }
                data.ProductBoosters[entity.Id] = opened;
            }
            foreach (string file in Directory.GetFiles(Path.Combine(root, "002_MTGPQ", "Data", "GameData", "Cards"), "*.bytes"))
            {
                CardDatabaseAsset asset = SerializationFrontEnd.Accept<CardDatabaseAsset>(file);
                foreach (CardData card in asset.Cards)
                {
                    data.Cards[card.Id] = card;
                }
                foreach (ManaData mana in asset.Mana)
                {
                    data.Mana[mana.Id] = mana;
                }
            }
            // An event's file is named by its entity; its nodes are its chapters'; an event encounter's objective names a reward entity of the events' data
            Dictionary<string, RewardsData> eventRewards = new Dictionary<string, RewardsData>();
            foreach (string file in Directory.GetFiles(Path.Combine(root, "002_MTGPQ", "GameData", "Events"), "*.bytes").OrderBy(f => f, StringComparer.Ordinal))
            {
                List<string> nodes = new List<string>();
                foreach (Entity entity in Read(file).Entities)
                {
                    ChapterData chapter = entity.GetComponent<ChapterData>();
                    if (chapter != null)
                    {
                        nodes.AddRange(chapter.Nodes);
                    }
                    RewardsData rewards = entity.GetComponent<RewardsData>();
                    if (rewards != null)
                    {
                        eventRewards[entity.Id] = rewards;
                    }
                }
                data.Events.Add(Path.GetFileNameWithoutExtension(file));
                data.EventNodes[Path.GetFileNameWithoutExtension(file)] = nodes;
            }
            foreach (string file in Directory.GetFiles(Path.Combine(root, "002_MTGPQ", "GameData", "Encounters"), "*.bytes"))
            {
                foreach (Entity entity in Read(file).Entities)
                {
                    EncounterData encounter = entity.GetComponent<EncounterData>();
                    data.EncounterObjectives[entity.Id] = encounter.ObjectivesRef;
                    if (encounter.RewardsOnLostRef != null)
                    {
                        data.RewardsOnLost[entity.Id] = ((RewardsData)ComponentManager.Instance.GetComponent(encounter.RewardsOnLostRef)).Rewards;
                    }
                    foreach (string componentId in entity.Components)
                    {
                        ObjectiveData objective = ComponentManager.Instance.GetComponent(componentId) as ObjectiveData;
                        RewardsData rewards = objective != null ? ComponentManager.Instance.GetComponent(objective.RewardRef) as RewardsData : null;
                        if (rewards != null)
                        {
                            data.ObjectiveRewards[objective.Id] = rewards.Rewards;
                        }
                        if (objective != null && eventRewards.TryGetValue(objective.RewardRef, out rewards))
                        {
                            data.ObjectiveEventScores[objective.Id] = rewards.Rewards.Where(r => r.RewardType == RewardType.EventScore).Sum(r => r.Amount);
                        }
                    }
                }
            }
            data.PlaneEncounters = System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, List<string>>>(File.ReadAllText(Path.Combine(root, "stubs", "GameServer", "Planes.json")));
            return data;
        }

        private static DB Read(string path)
        {
            DB db = SerializationFrontEnd.Accept<DB>(path);
            db.Init(makeImmutable: false, createReferencesByName: true);
            return db;
        }

        private static string FindRoot(string folder)
        {
            for (DirectoryInfo dir = new DirectoryInfo(folder); dir != null; dir = dir.Parent)
            {
                if (Directory.Exists(Path.Combine(dir.FullName, "002_MTGPQ", "GameData")))
                {
                    return dir.FullName;
                }
            }
            return null;
        }

        // The card set of a card's series
        public CardSetData CardSetOf(CardData card)
        {
            return CardSets.Find(set => set.Series == card.Series);
        }

        // The colours of the card's cost: None for any, Colorless for none, Multicolor for several
        public bool HasColor(string cardId, ManaColor color)
        {
            ManaData mana;
            Mana.TryGetValue(cardId + ".mana", out mana);
            int colors = 0;
            foreach (ManaColor basic in MTGPQ.Model.Mana.BasicColors)
            {
                if (MTGPQ.Model.Mana.GetManaAmount(mana, basic) > 0)
                {
                    colors++;
                }
            }
            switch (color)
            {
                case ManaColor.None:
                    return true;
                case ManaColor.Colorless:
                    return colors == 0;
                case ManaColor.Multicolor:
                    return colors > 1;
                default:
                    return MTGPQ.Model.Mana.GetManaAmount(mana, color) > 0;
            }
        }

        // The name the profile keeps a currency under (basic...)
        public static string CurrencyName(CurrencyType currency)
        {
            return currency.ToString().ToLowerInvariant();
        }

        // The events' static ids (the server's event id is the index plus one) and their nodes,
        // and the event score the reward of an event encounter's objective gives, by objective id
        public readonly List<string> Events = new List<string>();
        public readonly Dictionary<string, List<string>> EventNodes = new Dictionary<string, List<string>>();
        public readonly Dictionary<string, int> ObjectiveEventScores = new Dictionary<string, int>();
    }
}
