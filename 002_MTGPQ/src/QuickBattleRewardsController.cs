/*
 * Rebuilds a reward list from a game event's leaderboard rewards: ShowRewards stores the event,
 * destroys the root's existing children, then creates one prefab instance per reward and passes
 * that reward to its LeaderboardRewardView.
 */
using UnityEngine;
using MTGPQ.Model;
using MTGPQ.Data;

public class QuickBattleRewardsController : MonoBehaviour
{
    [SerializeField]
    private GameObject _rewardPrefab;

    [SerializeField]
    private Transform _rewardsRoot;

    private GameEvent _gameEvent;

    public void ShowRewards(GameEvent gameEvent)
    {
        _gameEvent = gameEvent;

        //clear rewards view
        foreach (Transform child in _rewardsRoot)
        {
            // Unity defers Destroy to the end of the frame, so old children linger briefly beside
            // the new ones.
            Object.Destroy(child.gameObject);
        }

        //create all rewards under the leaderboard reward
        var leaderboardRewards = _gameEvent.LeaderboardData.LeaderboardRewards;
        for (int i = 0; i < leaderboardRewards.Count; ++i)
        {
            var reward = leaderboardRewards[i];
            var rewardGO = Instantiate(_rewardPrefab);
            // Passing false keeps the prefab's local layout instead of its world position.
            rewardGO.transform.SetParent(_rewardsRoot, false);

            // The prefab must carry a LeaderboardRewardView, or the next call fails on null.
            var rewardView = rewardGO.GetComponent<LeaderboardRewardView>();
            rewardView.SetReward(reward);
        }
    }
}
