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
		// issue 19
		// The rewards its showcase shows off, the showcase's subtitle (a localization key) and the page it links to
		public List<ShowcaseElementData> RewardShowcase { get; set; } = new List<ShowcaseElementData>();
		public string RewardShowcaseSubtitle { get; set; }
		public string RewardShowcaseURL { get; set; }
		// The name analytics track it by
		public string MixpanelTracker { get; set; }
	}
}
