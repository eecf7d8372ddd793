/*
 * Fills a leaderboard screen from a service response and the current game event. It creates one
 * entry view per row for the user list and for the top list, and highlights any row whose rank
 * matches the user's position. It then adds reward views for the user's current rank and for rank
 * 0, tints the listed images with the event colour, selects the first tab and starts the event
 * timer. ShowLeaderboard does all of this in one call, while the rules popup is toggled separately
 * through its three small methods.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Service;

public class LeaderboardController : MonoBehaviour
{
    [SerializeField]
    private GameObject _leaderboardEntryPrefab;

    [SerializeField]
    private Transform _yourRankListRoot, _topRankListRoot;

    [SerializeField]
    private GameObject _rulesPopup;

    [SerializeField]
    private GameObject _rewardPrefab;
    
    [SerializeField]
    private Transform _topRewardNode, _currentRewardNode;

    [SerializeField]
    private EventTimer _timer;

    [SerializeField]
    private List<RawImage> _imageToColor;

    [SerializeField]
    private UGUITabView _tabView;
    
    public bool IsShowingRule()
    {
        return _rulesPopup.activeSelf;
    }
    
    public void ShowRules()
    {
        _rulesPopup.gameObject.SetActive(true);
    }
    
    public void HideRules()
    {
        _rulesPopup.gameObject.SetActive(false);
    }
    
    public void ShowLeaderboard(ServiceResponseLeaderboard data, GameEvent gameEvent)
    {
        foreach (Leaderboard leaderboard in data.UserLeaderboard)
        {
            GameObject entry = Instantiate<GameObject>(_leaderboardEntryPrefab);
            // Passing false keeps the prefab's local position, rotation and scale instead of
            // preserving its world transform, which a UI child placed under a list root needs.
            entry.transform.SetParent(_yourRankListRoot, false);
            LeaderboardEntryView entryView = entry.GetComponent<LeaderboardEntryView>();
            entryView.PlayerName.text = leaderboard.Name;
            entryView.Rank.text = leaderboard.Rank.ToString();
            entryView.Score.text = leaderboard.Score.ToString();

            // Rows are matched to the user by rank rather than by name, so any row whose rank
            // equals UserPosition gets the player colour.
            if (leaderboard.Rank == data.UserPosition)
            {
                entryView.SetPlayerColor();
            }
        }
        
        foreach (Leaderboard leaderboard in data.Top10)
        {
            GameObject entry = Instantiate<GameObject>(_leaderboardEntryPrefab);
            entry.transform.SetParent(_topRankListRoot, false);
            LeaderboardEntryView entryView = entry.GetComponent<LeaderboardEntryView>();
            entryView.PlayerName.text = leaderboard.Name;
            entryView.Rank.text = leaderboard.Rank.ToString();
            entryView.Score.text = leaderboard.Score.ToString();

            if (leaderboard.Rank == data.UserPosition)
            {
                entryView.SetPlayerColor();
            }
        }
        
        LeaderboardReward reward = gameEvent.GetRewardAtRank(gameEvent.Rank);
        GameObject reward1 = Instantiate<GameObject>(_rewardPrefab);
        reward1.transform.SetParent(_currentRewardNode, false);
        // The current-rank reward view is always created but is only filled when the event score
        // is above zero; with a score of 0 the slot holds an unset prefab instance.
        if (gameEvent.Score > 0)
        {
            reward1.GetComponent<LeaderboardRewardView>().SetReward(reward);
        }

        reward = gameEvent.GetRewardAtRank(0);
        reward1 = Instantiate<GameObject>(_rewardPrefab);
        reward1.transform.SetParent(_topRewardNode, false);
        reward1.GetComponent<LeaderboardRewardView>().SetReward(reward);
        
        var color = gameEvent.LeaderboardData.Color.ToColor();

        foreach (var rawImage in _imageToColor)
        {
            rawImage.color = color;
        }
        
        _tabView.SetSelectedTab(0, true);
        
        _timer.StartTimer(gameEvent);
    }
}
