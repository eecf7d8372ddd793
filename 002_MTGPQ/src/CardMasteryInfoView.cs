/*
 * Shows card mastery progress as either a slider or a mastered-card text, one at a time. After
 * SetNoCardMasteryInfoMode, SetSliderValue and DisplayMasteredCardText do nothing, although
 * SetActive can still turn both elements on together.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardMasteryInfoView : MonoBehaviour {
    [SerializeField]
    private Slider _slider;
    [SerializeField]
    private Text _masteredCardText;

    /// <summary>
    /// Set only by SetNoCardMasteryInfoMode and never cleared, so once set it lasts for the life of
    /// the component.
    /// </summary>
    private bool _noCardMasteryInfoMode;

    public void SetSliderValue(float value)
    {
        if (_noCardMasteryInfoMode == false)
        {
            _masteredCardText.gameObject.SetActive(false);
            _slider.gameObject.SetActive(true);

            _slider.value = value;
        }
    }

    public void DisplayMasteredCardText()
    {
        if (_noCardMasteryInfoMode == false)
        {
            _slider.gameObject.SetActive(false);
            _masteredCardText.gameObject.SetActive(true);
        }
    }

    public void SetActive(bool active)
    {
        _slider.gameObject.SetActive(active);
        _masteredCardText.gameObject.SetActive(active);
    }

    public void SetNoCardMasteryInfoMode()
    {
        _slider.gameObject.SetActive(false);
        _masteredCardText.gameObject.SetActive(false);

        _noCardMasteryInfoMode = true;
    }
}
