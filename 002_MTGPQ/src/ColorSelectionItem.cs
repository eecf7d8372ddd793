/*
 * Drives one entry in the mana color picker. Setup stores a ManaColor and shows the matching icon
 * and a localized name. SetCurrency shows how the booster cost would change if this color were
 * picked, and SetSelected toggles the highlight. SalvagePopup calls Setup once per list entry,
 * then SetCurrency and SetSelected on each refresh.
 */
using Lorrorio.Localization;
using MTGPQ.Data;

using TMPro;

using UnityEngine;
using UnityEngine.UI;

public class ColorSelectionItem : MonoBehaviour
{
    [SerializeField]
    private Color _positiveDifference;

    [SerializeField]
    private Color _negativeDifference;

    [SerializeField]
    private GameObject _any;

    [SerializeField]
    private GameObject _white;

    [SerializeField]
    private GameObject _blue;

    [SerializeField]
    private GameObject _black;

    [SerializeField]
    private GameObject _red;

    [SerializeField]
    private GameObject _green;

    [SerializeField]
    private GameObject _colorless;

    [SerializeField]
    private TextMeshProUGUI _text;

    [SerializeField]
    private TextMeshProUGUI _costText;

    [SerializeField]
    private Image _costIcon;

    [SerializeField]
    private GameObject _selectedObject;

    public ManaColor Color { get; private set; }

    public void Setup(ManaColor color)
    {
        Color = color;

        // Each icon is active only when its color matches, so at most one of the seven shows. A
        // color outside these seven hides all of them.
        _any.SetActive(color == ManaColor.None);
        _white.SetActive(color == ManaColor.White);
        _blue.SetActive(color == ManaColor.Blue);
        _black.SetActive(color == ManaColor.Black);
        _red.SetActive(color == ManaColor.Red);
        _green.SetActive(color == ManaColor.Green);
        _colorless.SetActive(color == ManaColor.Colorless);

        if (_text != null)
        {
            // The key is built from the enum name, so ManaColor.Blue looks up "Card_Color_Blue".
            _text.text = Localization.GetString("Card_Color_" + color);
        }
    }

    public void SetCurrency(int total, int difference, CurrencyType type)
    {
        if (_costText == null)
        {
            return;
        }

        // A positive difference takes the serialized positive color, a negative one the negative
        // color, and zero falls back to white.
        UnityEngine.Color col = difference > 0 ? _positiveDifference : difference < 0 ? _negativeDifference : UnityEngine.Color.white;
        _costText.color = col;
        // Only zero or positive values get an explicit plus, because negatives already carry their
        // minus. So 0 shows "+0", 15 shows "+15" and -15 shows "-15".
        _costText.text = string.Format("{0}{1}", difference >= 0 ? "+" : string.Empty, difference);
        _costIcon.sprite = IconFactory.Instance.GetCurrencyIcon(type);
    }

    public void SetSelected(bool selected)
    {
        _selectedObject.SetActive(selected);
    }
}
