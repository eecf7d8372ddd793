/*
 * Exposes the UI parts of one encounter entry in a list through read-only properties: a mask, a
 * background image, a title, a select button, a locked-state object, and a progression slider with
 * its text. The references come from serialized fields set on the prefab or in the scene, and the
 * class never assigns them itself.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class EventEncounterListElementView : MonoBehaviour
{
    /// <summary>
    /// Each field is private and serialized, so it is filled in the Unity Inspector and is null at
    /// runtime if left unassigned there.
    /// </summary>
    [SerializeField] private Mask _mask;
    [SerializeField] private RawImage _background;
    [SerializeField] private TextMeshProUGUI _title;
    [SerializeField] private Button _selectEncounterButton;
    [SerializeField] private GameObject _lockedView;
    [SerializeField] private Slider _progressionSlider;
    [SerializeField] private TextMeshProUGUI _progressionText;

    public GameObject LockedView
    {
        get
        {
            return _lockedView;
        }
    }

    public Slider ProgressionSlider
    {
        get
        {
            return _progressionSlider;
        }
    }

    public TextMeshProUGUI ProgressionText
    {
        get
        {
            return _progressionText;
        }
    }

    public RawImage Background
    {
        get
        {
            return _background;
        }
    }

    public TextMeshProUGUI Title
    {
        get
        {
            return _title;
        }
    }

    public Mask Mask
    {
        get
        {
            return _mask;
        }
    }

    public Button SelectEncounterButton
    {
        get
        {
            return _selectEncounterButton;
        }
    }
}
