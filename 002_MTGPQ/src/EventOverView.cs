/*
 * Holds the references for an event summary panel and exposes each one as a read-only property.
 * These are a title, the player's rank and score, a second rank and score pair for the coalition,
 * a claim button, an end button and the event image. The class only passes these references out
 * and contains no logic.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class EventOverView : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI _title;
    [SerializeField] private TextMeshProUGUI _rankCoalition;
    [SerializeField] private TextMeshProUGUI _rank;
    [SerializeField] private TextMeshProUGUI _scoreCoalition;
    [SerializeField] private TextMeshProUGUI _score;
    [SerializeField] private Button _claimButton;
    [SerializeField] private Button _endButton;
    [SerializeField] private RawImage _eventImage;
    /// <summary>
    /// The coalition rank and score labels come with this separate root object, which gives callers
    /// one GameObject that covers the coalition group.
    /// </summary>
    [SerializeField] private GameObject _coalitionRoot;
    
    public TextMeshProUGUI RankCoalition
    {
        get
        {
            return _rankCoalition;
        }
    }
    
    public TextMeshProUGUI ScoreCoalition
    {
        get
        {
            return _scoreCoalition;
        }
    }
    
    public GameObject CoalitionRoot
    {
        get
        {
            return _coalitionRoot;
        }
    }

    public TextMeshProUGUI Title
    {
        get
        {
            return _title;
        }
    }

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

    public Button ClaimButton
    {
        get
        {
            return _claimButton;
        }
    }

    public Button EndButton
    {
        get
        {
            return _endButton;
        }
    }

    /// <summary>
    /// This is the only property with a lowercase name, so code must refer to it as eventImage.
    /// </summary>
    public RawImage eventImage
    {
        get
        {
            return _eventImage;
        }
    }
}
