/*
 * Drives one entry in the format picker. Setup stores the FormatType and styles the label and
 * image through the font setting factory. SetCurrency shows the signed cost change for picking
 * this format, and SetSelected toggles the highlight.
 */
using Lorrorio.Localization;
using MTGPQ.Data;

using TMPro;

using UnityEngine;
using UnityEngine.UI;

public class FormatSelectionItem : MonoBehaviour
{
    [SerializeField]
    private Color _positiveDifference;

    [SerializeField]
    private Color _negativeDifference;

    [SerializeField]
    private TextMeshProUGUI _text;

    [SerializeField]
    private RawImage m_imageRepresentation;

    [SerializeField]
    private TextMeshProUGUI _costText;

    [SerializeField]
    private Image _costIcon;

    [SerializeField]
    private GameObject _selectedObject;

    public FormatType Format { get; private set; }

    public void Setup(FormatType format, FontSettingFactory fontSettingFactory)
    {
        Format = format;

        FontSettingFactory.FontSetting settings = fontSettingFactory.GetSettingsForFormat(format);
        // A format with no settings keeps the label and image as they already are.
        if (settings != null)
        {
            settings.Apply(_text, m_imageRepresentation);
        }
    }

    public void SetCurrency(int total, int difference, CurrencyType type)
    {
        if (_costText == null)
        {
            return;
        }

        // Uses the same rules as the color and rarity entries: zero is white and shown as "+0",
        // and a negative value keeps its own minus.
        Color col = difference > 0 ? _positiveDifference : difference < 0 ? _negativeDifference : Color.white;
        _costText.color = col;
        _costText.text = string.Format("{0}{1}", difference >= 0 ? "+" : string.Empty, difference);
        _costIcon.sprite = IconFactory.Instance.GetCurrencyIcon(type);
    }

    public void SetSelected(bool selected)
    {
        _selectedObject.SetActive(selected);
    }
}
