/*
 * Writes one rarity's recap card counts and currency amounts into up to six text fields, skipping
 * any field left unassigned. Premium fields show the Recap's Standard values, Basic fields its
 * Legacy values and Soft fields its Soft values. An editor context-menu command shifts the
 * assigned field references down one tier.
 */
using TMPro;
using UnityEngine;

public class BoosterRarityRecap : MonoBehaviour
{
    [Header("Premium")]
    [SerializeField] private TextMeshProUGUI _premiumCardCount;
    [SerializeField] private TextMeshProUGUI _premiumCurrencyAmount;

    [Header("Basic")]
    [SerializeField] private TextMeshProUGUI _basicCardCount;
    [SerializeField] private TextMeshProUGUI _basicCurrencyAmount;

    [Header("Soft")]
    [SerializeField] private TextMeshProUGUI m_textSoftCardCount;
    [SerializeField] private TextMeshProUGUI m_textSoftCurrencyAmount;


    public void Setup(BoosterRecapView.Recap recap)
    {
        if (_premiumCardCount != null)
        {
            _premiumCardCount.text = recap.StandardCardCount.ToString();
        }
        
        if (_premiumCurrencyAmount != null)
        {
            _premiumCurrencyAmount.text = recap.StandardCurrencyAmount.ToString();
        }
            
        if (_basicCardCount != null)
        {
            _basicCardCount.text = recap.LegacyCardCount.ToString();
        }

        if (_basicCurrencyAmount != null)
        {
            _basicCurrencyAmount.text = recap.LegacyCurrencyAmount.ToString();
        }
        if(m_textSoftCardCount != null)
        {
            m_textSoftCardCount.text = recap.SoftCardCount.ToString();
        }
        if(m_textSoftCurrencyAmount != null)
        {
            m_textSoftCurrencyAmount.text = recap.SoftCurrencyAmount.ToString();
        }
    }

    [ContextMenu("ConvertRefsToSalvage2")]
    private void ConvertRefsToSalvage2()
    {
        Debug.Log("a");
        // The command runs only while a premium currency reference is still set, and that
        // reference ends null, so a second run does nothing.
        if (_premiumCurrencyAmount != null)
        {
            // Order matters: the basic references move into the soft slots before the premium
            // references overwrite them. Premium shifts to Basic, Basic to Soft, and the premium
            // slots end empty.
            m_textSoftCardCount = _basicCardCount;
            m_textSoftCurrencyAmount = _basicCurrencyAmount;

            _basicCardCount = _premiumCardCount;
            _basicCurrencyAmount = _premiumCurrencyAmount;

            _premiumCardCount = null;
            _premiumCurrencyAmount = null;
        }
    }
}
