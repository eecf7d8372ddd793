using System.Collections.Generic;

namespace MTGPQ.Data
{
	// The static data of an event's leaderboard: its title (a localization key), background and colour, and its rewards by rank
	public class LeaderboardData : IComponent
	{
		public string Id { get; set; }
		public string Title { get; set; }
		public string Background { get; set; }
		public ColorData Color { get; set; }
		// From the first rank down: each reward goes to the ranks up to its own
		public List<LeaderboardReward> LeaderboardRewards { get; set; } = new List<LeaderboardReward>();
	}
}
