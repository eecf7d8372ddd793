using System.Collections.Generic;

namespace MTGPQ.Data
{
	// The rewards of the leaderboard's ranks after the previous reward's, down to Rank
	public class LeaderboardReward
	{
		public int Rank { get; set; }
		public List<RewardData> Rewards { get; set; } = new List<RewardData>();
	}
}
