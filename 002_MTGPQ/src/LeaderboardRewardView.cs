// Plain stand-in of a view: a leaderboard's reward of a rank (no prefab or art here); it keeps the reward it is set.
using MTGPQ.Data;
using UnityEngine;

public class LeaderboardRewardView : MonoBehaviour
{
	public LeaderboardReward Reward { get; private set; }

	public void SetReward(LeaderboardReward reward)
	{
		Reward = reward;
	}
}
