/*
 * Writes deck composition counts into text labels, optionally as value/max, and colors each label
 * to show whether its count is allowed. The overall card count is valid only at exactly max and
 * has focused and unfocused colors. The creature, spell and support counts are valid anywhere from
 * 0 to max and always use the focused colors.
 */
using MTGPQ.Controller;
using TMPro;
using MTGPQ.Model;
using Lorrorio.Localization;
using UnityEngine;

public class UGUILoadoutView : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI _cardLimit;
    [SerializeField] private TextMeshProUGUI _creaturesLimit;
    [SerializeField] private TextMeshProUGUI _spellsLimit;
    [SerializeField] private TextMeshProUGUI _supportsLimit;
    [SerializeField] private bool _showMaximum;
    [SerializeField] private Color _invalidColorFocused;
    [SerializeField] private Color _invalidColorUnfocused;
    [SerializeField] private Color _validColorFocused;
    [SerializeField] private Color _validColorUnfocused;

    public void RefreshCardLimits(int min, int max, int value, bool focused = true)
    {
        if (_cardLimit != null)
        {
            if (_showMaximum)
            {
                // With value 38 and max 40 the format receives "38/40" and the whole result is
                // uppercased; the other branch is not uppercased.
                _cardLimit.text = string.Format(Localization.GetString("Planeswalkers_DeckEditor_DeckTitle"), value + "/" + max).ToUpper();
            }
            else
            {
                _cardLimit.text = string.Format(Localization.GetString("Planeswalkers_DeckEditor_DeckTitle"), value);
            }

            // min is not read here: 39 or 41 out of 40 both get the invalid color.
            if (value != max)
            {
				_cardLimit.color = focused ? _invalidColorFocused : _invalidColorUnfocused;
            }
            else
            {
				_cardLimit.color = focused ? _validColorFocused : _validColorUnfocused;
            }
        }
    }

    public void RefreshCreatureLimits(int max, int value)
    {
        ShowLimit(_creaturesLimit, 0, max, value);
    }

    public void RefreshSpellLimits(int max, int value)
    {
        ShowLimit(_spellsLimit, 0, max, value);
    }

    public void RefreshSupportLimits(int max, int value)
    {
        ShowLimit(_supportsLimit, 0, max, value);
    }

    private void ShowLimit(TextMeshProUGUI label, int min, int max, int value)
    {
        if (_showMaximum)
        {
            // The label must be assigned; unlike _cardLimit it is used without a null check.
            label.text = value + "/" + max;
        }
        else
        {
            label.text = value.ToString();
        }

        if (value >= min && value <= max)
        {
            label.color = _validColorFocused;
        }
        else
        {
            label.color = _invalidColorFocused;
        }
    }

}
