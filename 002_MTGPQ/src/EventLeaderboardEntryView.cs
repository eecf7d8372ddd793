/*
 * Exposes the name, rank and score labels of one leaderboard row as read-only properties.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class EventLeaderboardEntryView : MonoBehaviour
{
    /// <summary>
    /// The player name uses the legacy UI Text component, while rank and score use TextMeshPro, so
    /// callers set text on two different component types.
    /// </summary>
    [SerializeField] private Text _playerName;
    [SerializeField] private TextMeshProUGUI _rank;
    [SerializeField] private TextMeshProUGUI _score;

    public TextMeshProUGUI Rank
    {
        get
        {
            return _rank;
        }
    }

    public TextMeshProUGUI Score
    {
        get
        {
            return _score;
        }
    }

    public Text PlayerName {
        get {
            return _playerName;
        }
    }
}
