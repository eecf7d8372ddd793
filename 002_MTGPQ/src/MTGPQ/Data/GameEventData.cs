using System.Collections.Generic;

namespace MTGPQ.Data
{
	// The static data of an event: its kind, the team entities of its duel decks, and how its decks are assigned
	public class GameEventData : IComponent
	{
		public string Id { get; set; }
		public GameEventType Type { get; set; }
		public List<string> Teams { get; set; } = new List<string>();
		// Whether the player's event decks are one per node or one for the whole event
		public EventDeckAssignType DeckAssignType { get; set; }
		// The player joins it once it is on, without asking
		public bool AutoJoin { get; set; }
		// The art name of its small background (in Constants.kBackgroundSubPath)
		public string BackgroundSmall { get; set; }
		// The activity log invites the player to join it
		public bool ShowInActivityLog { get; set; }
		// The rewards its showcase shows off, the showcase's subtitle (a localization key) and the page it links to
		public List<ShowcaseElementData> RewardShowcase { get; set; } = new List<ShowcaseElementData>();
		public string RewardShowcaseSubtitle { get; set; }
		public string RewardShowcaseURL { get; set; }
		// The name analytics track it by
		public string MixpanelTracker { get; set; }
		// How it is shown, its kind in the list and the series its icon shows (none by default)
		public GameEventDisplayData DisplayData { get; set; } = new GameEventDisplayData();
		public GameEventSubType SubType { get; set; }
		public SeriesType SerieType { get; set; } = SeriesType.None;
		// The price of joining it (0: free) and its currency (softCurrency, hardCurrency, eliteCurrency)
		public int Cost { get; set; }
		public string CostCurrency { get; set; }
		// The conditions a player meets to join it (none: anyone), and the segments it is shown to (none: everyone)
		public List<ObjectiveCondition> Conditions { get; set; } = new List<ObjectiveCondition>();
		public List<SegmentData> VisibleSegments { get; set; } = new List<SegmentData>();
		// The seconds between two reads of its teams' scores
		public int UpdateInterval { get; set; }
		// A legacy format event; an event with a bonus reward
		public bool IsLegacy { get; set; }
		public bool IsBonusReward { get; set; }
		// The score that ends an event ended by health
		public int Health { get; set; }
	}
}
