/*
 * Holds a Today button and a Month button and recolors them, so the last one clicked takes the
 * active color and the other takes the inactive color.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventPeriodBarView : MonoBehaviour
{
    [SerializeField] private Button _today;
    [SerializeField] private Button _month;
    [SerializeField] private Color _activeColor;
    [SerializeField] private Color _inactiveColor;

    public Button Today
    {
        get
        {
            return _today;
        }
    }

    public Button Month
    {
        get
        {
            return _month;
        }
    }

    /// <summary>
    /// Both handlers set the colors of both buttons, so after any click exactly one button shows
    /// the active color, whatever the state was before.
    /// </summary>
    public void OnClickToday()
    {
        _today.image.color = _activeColor;
        _month.image.color = _inactiveColor;
    }

    public void OnClickMonth()
    {
        _today.image.color = _inactiveColor;
        _month.image.color = _activeColor;
    }
}
