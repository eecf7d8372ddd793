/*
 * Exposes a reward row's count label and icon image, both assigned in the Inspector, for other
 * code to fill in.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardOtherRewardView : MonoBehaviour
{
    [SerializeField]
    private Text _count;
    
    [SerializeField]
    private Image _icon;

    public Text Count
    {
        get { return _count; }
    }
    
    public Image Icon
    {
        get { return _icon; }
    }
}
