/*
 * Drives one entry in the rarity picker. Setup stores the Rarity and shows the matching badge plus
 * a localized name tinted in that rarity's color. SetCurrency shows the signed cost change for
 * picking this rarity, and SetSelected toggles the highlight.
 */
using Lorrorio.Localization;
using MTGPQ.Data;

using TMPro;

using UnityEngine;
using UnityEngine.UI;

public class RaritySelectionItem : MonoBehaviour
{
    [SerializeField]
    private Color _positiveDifference;

    [SerializeField]
    private Color _negativeDifference;

    [SerializeField]
    private GameObject _common;

    [SerializeField]
    private GameObject _uncommon;

    [SerializeField]
    private GameObject _rare;

    [SerializeField]
    private GameObject _mythic;

    [SerializeField]
    private GameObject _masterpiece;

    [SerializeField]
    private TextMeshProUGUI _text;

    [SerializeField]
    private TextMeshProUGUI _costText;

    [SerializeField]
    private Image _costIcon;

    [SerializeField]
    private GameObject _selectedObject;

    public Rarity Rarity { get; private set; }

    public void Setup(Rarity rarity)
    {
        Rarity = rarity;

        // Only the badge that matches the rarity is active; a rarity outside these five hides all
        // of them.
        _common.SetActive(rarity == Rarity.Common);
        _uncommon.SetActive(rarity == Rarity.Uncommon);
        _rare.SetActive(rarity == Rarity.Rare);
        _mythic.SetActive(rarity == Rarity.Mythic);
        _masterpiece.SetActive(rarity == Rarity.Masterpiece);

        if (_text != null)
        {
            // The key comes from the enum name, so Rarity.Mythic looks up "Card_Rarity_Mythic".
            _text.text = Localization.GetString("Card_Rarity_" + rarity);
            _text.color = IconFactory.Instance.GetRarityColor(rarity);
        }
    }

    public void SetCurrency(int total, int difference, CurrencyType type)
    {
        if (_costText == null)
        {
            return;
        }

        // Positive differences take the positive color, negative ones the negative color, and zero
        // white. The text adds "+" for zero and above, for example "+0" or "+8", while -8 stays
        // "-8".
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
