/*
 * Puts the given string into the label unchanged and sets the toggle object's active state from
 * the flag.
 */
using TMPro;
using UnityEngine;

public class SubtypeRestrictionView : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI _text;
    [SerializeField] private ToggleObject _toggle;

    public void Setup(string locKey, bool active)
    {
        _text.text = locKey;
        _toggle.SetActive(active);
    }
}
