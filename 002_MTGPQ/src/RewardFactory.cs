// Plain stand-in of the reward icons' factory: its icons were prefabs of the scenes, not written here; an icon is an empty object named after its reward.
using MTGPQ.Data;
using UnityEngine;

public class RewardFactory : MonoBehaviour
{
	public GameObject CreateClaimedRewardIcon(RewardType rewardType)
	{
		return new GameObject("ClaimedReward_" + rewardType);
	}

	public GameObject CreateNotClaimedRewardIcon(RewardType rewardType)
	{
		return new GameObject("NotClaimedReward_" + rewardType);
	}
}
