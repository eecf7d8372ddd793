using MTGPQ.Utilities;
using UnityEngine;
using UnityEngine.UI;

public class ShuffleModeButton : MonoBehaviour
{
    [SerializeField] private GameObject _shuffleOptions;                // Shuffle options
    [SerializeField] private GameObject _loopPreventOptions;            // Loop options
    [SerializeField] private GameObject _battleLogOptions;              // Battle log options
    [SerializeField] private GameObject _planeswalkerAbilities;         // Planeswalker ability options
    [SerializeField] private GameObject _opponentCardsLists;            // Opponent cards options
    [SerializeField] private Image _backgroundImage;                    // The background image of the debug menu
    [SerializeField] private GameObject _debugPanel;                    // The debug panel

    private RectTransform _debugPanelTransform;
    private Color _defaultBGColor;
    private Color _transparentColor;
    private bool isShuffleModeOn;

    /// <summary>
    /// Initializes the shuffle mode to off
    /// </summary>
    void Start()
    {
        isShuffleModeOn = false;

        _defaultBGColor = _backgroundImage.color;
        _transparentColor = new Color(0, 0, 0, 0);

        _debugPanelTransform = _debugPanel.GetComponent<RectTransform>();
    }

    /// <summary>
    /// Switches the shuffle mode on or off
    /// </summary>
    public void SwitchShuffleMode()
    {
        // isShuffleModeOn still holds the old state here; it is flipped after the branch.
        if (isShuffleModeOn)    // Shuffle mode off
        {
            _backgroundImage.color = _defaultBGColor;
            // The -55 and +55 shifts must stay paired or the panel drifts with each switch.
            _debugPanelTransform.localPosition += new Vector3(0, -55, 0);
            SetOthersVisible(false);
            _backgroundImage.raycastTarget = true;
        }
        else                    // Shuffle mode on
        {
            _backgroundImage.color = _transparentColor;
            _debugPanelTransform.localPosition += new Vector3(0, 55, 0);
            SetOthersVisible(true);
            // With raycastTarget off, the transparent background no longer blocks UI clicks on
            // what lies behind it.
            _backgroundImage.raycastTarget = false;
        }
        isShuffleModeOn = !isShuffleModeOn;
    }

    /// <summary>
    /// Sets all the other debug menu sections to the parameter bool value
    /// </summary>
    /// <param name="bVisible"></param>
    public void SetOthersVisible(bool bVisible)
    {
        // With bVisible true, the shuffle options show and every other section under the
        // grandparent hides; false does the reverse. The section holding this button, its parent,
        // is skipped. This requires the button to have both a parent and a grandparent.
        _shuffleOptions.SetActive(bVisible);
        var parent = transform.parent;
        var grandParent = parent.parent;
        var childCount = grandParent.childCount;
        for (int i = 0; i < childCount; ++i)
        {
            var child = grandParent.GetChild(i);
            if (child == parent)
                continue;
            child.gameObject.SetActive(!bVisible);
        }
    }
}
