using System.Collections.Generic;

namespace MTGPQ.Data
{
	// The static data of an event: its kind, and the team entities of its duel decks
	public class GameEventData : IComponent
	{
		public string Id { get; set; }
		public GameEventType Type { get; set; }
		public List<string> Teams { get; set; } = new List<string>();
	}
}
