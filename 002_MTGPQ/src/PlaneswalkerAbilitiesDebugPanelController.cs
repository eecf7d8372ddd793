using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Switches the debug panel between planeswalker-abilities mode and the normal option groups,
/// restoring colors, position and texts on the way back.
/// </summary>
public class PlaneswalkerAbilitiesDebugPanelController : MonoBehaviour
{
    [SerializeField] private GameObject _planeswalkerAbilitiesPanel = null;
    [SerializeField] private GameObject _loopPreventOptions = null;
    [SerializeField] private GameObject _battleLogOptions = null;
    [SerializeField] private GameObject _shuffleOptions = null;
    [SerializeField] private GameObject _opponentsCardsOptions = null;

    [SerializeField] private Image _backgroundImage = null;
    [SerializeField] private GameObject _debugPanel = null;
    [SerializeField] private Text _toggleButtonText = null;


    private RectTransform _debugPanelTransform = null;
    private Color _defaultBGColor;
    private Color _transparentColor;

    private bool isPlaneswalkerAbilitiesOn;

    // Start is called before the first frame update
    void Start()
    {
        isPlaneswalkerAbilitiesOn = false;
        // Captures the starting background color so leaving the mode can restore it.
        _defaultBGColor = _backgroundImage.color;
        _transparentColor = new Color(0, 0, 0, 0);
        _debugPanelTransform = _debugPanel.GetComponent<RectTransform>();
    }

    public void TogglePlaneswalkersAbilities()
    {
        isPlaneswalkerAbilitiesOn = !isPlaneswalkerAbilitiesOn;

        //We turn on Planeswalker Abilities mode
        if(isPlaneswalkerAbilitiesOn){

            //We shift the debug panel up so Planeswalker Abilities and Pause buttons are visible
            //No more buttons will be active, so we don't want the extra padding, but we return the panel to it's original place once deactivated
            _backgroundImage.color = _transparentColor;
            // The move is relative. The +55 and -55 cancel only if toggles alternate and nothing
            // else moves the panel in between.
            _debugPanelTransform.localPosition = _debugPanelTransform.localPosition + new Vector3(0, 55, 0);
            _planeswalkerAbilitiesPanel.SetActive(true);
            _loopPreventOptions.SetActive(false);
            _battleLogOptions.SetActive(false);
            _shuffleOptions.SetActive(false);
            _opponentsCardsOptions.SetActive(false);
            _toggleButtonText.text = "Hide Planeswalker Abilities";
        }
        //We turn off Planeswalker Abilities mode
        else{
            
            _backgroundImage.color = _defaultBGColor;

            _debugPanelTransform.localPosition = _debugPanelTransform.localPosition + new Vector3(0, -55, 0);
            _planeswalkerAbilitiesPanel.SetActive(false);
            _loopPreventOptions.SetActive(true);
            _battleLogOptions.SetActive(true);
            _shuffleOptions.SetActive(true);
            _opponentsCardsOptions.SetActive(true);
            _toggleButtonText.text = "Show Planeswalker Abilities";
        }
    }

}
