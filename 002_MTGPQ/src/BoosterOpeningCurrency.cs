/*
 * Shows the currency gained from a duplicate card. Setup picks the icon and text colour for the
 * currency type and writes the amount gained, and SetCurrency updates the running total as it
 * counts up.
 */
using MTGPQ.Data;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BoosterOpeningCurrency : MonoBehaviour
{
    [SerializeField]
    private Image _currencyImage;
    [SerializeField]
    private TextMeshProUGUI _currencyText;
    [SerializeField]
    private TextMeshProUGUI _addedCurrencyText;
    [SerializeField]
    private Sprite _basicCurrency;
    [SerializeField]
    private Color _basicColor;
    [SerializeField]
    private Sprite _premiumCurrency;
    [SerializeField]
    private Color _premiumColor;

    public void Setup(CurrencyType type, int amount)
    {
        // Only Basic and Premium change the visuals. Hard, Soft and Elite keep the sprite and
        // colours from the previous setup, though the amount text is still updated.
        switch (type)
        {
            case CurrencyType.Hard:
            case CurrencyType.Soft:
            case CurrencyType.Elite:
                break;

            case CurrencyType.Basic:
                _currencyImage.sprite = _basicCurrency;
                _currencyText.color = _basicColor;
                _addedCurrencyText.color = _basicColor;
                break;

            case CurrencyType.Premium:
                _currencyImage.sprite = _premiumCurrency;
                _currencyText.color = _premiumColor;
                _addedCurrencyText.color = _premiumColor;
                break;
        }

        _addedCurrencyText.text = amount.ToString();
    }

    public void SetCurrency(int newVal)
    {
        _currencyText.text = newVal.ToString();
    }
}
