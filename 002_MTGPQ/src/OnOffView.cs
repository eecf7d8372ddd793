/*
 * Shows one of two graphics: setting IsOn, or calling SetOn with the same value, enables the on
 * graphic and disables the off graphic, or the reverse. Nothing changes until IsOn is first set.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnOffView : MonoBehaviour
{
    [SerializeField] private Graphic _onGraphic;
    [SerializeField] private Graphic _offGraphic;

    private bool _isOn;

    public bool IsOn
    {
        get { return _isOn; }
        set
        {
            _isOn = value;
            UpdateValue();
        }
    }

    private void UpdateValue()
    {
        _onGraphic.enabled = _isOn;
        _offGraphic.enabled = !_isOn;
    }

    public void SetOn(bool value)
    {
        IsOn = value;
    }
}
