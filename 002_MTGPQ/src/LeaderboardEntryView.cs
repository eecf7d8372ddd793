/*
 * Exposes a leaderboard row's name, rank and score labels to other code, and can recolor all three
 * at once with a color set in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardEntryView : MonoBehaviour
{
    [SerializeField]
    private Text _playerName;
    
    [SerializeField]
    private Text _rank;
    
    [SerializeField]
    private Text _score;

    [SerializeField]
    private Color _playerColor;

    public Text PlayerName
    {
        get { return _playerName; }
    }

    public Text Rank
    {
        get { return _rank; }
    }

    public Text Score
    {
        get { return _score; }
    }

    /// <summary>
    /// Applies the serialized _playerColor to all three labels; nothing in this class sets them
    /// back.
    /// </summary>
    public void SetPlayerColor()
    {
        _playerName.color = _playerColor;
        _rank.color = _playerColor;
        _score.color = _playerColor;
    }
}
