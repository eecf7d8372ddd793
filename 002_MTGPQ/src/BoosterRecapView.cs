/*
 * Builds the booster recap screen. Setup tallies the opened cards per rarity, gives each of the
 * five rarity rows its Recap and writes the currency totals into optional labels. CalculateResults
 * counts every card towards both the legacy tally, using the card's duplicate currency amount, and
 * the soft tally, using a per-rarity amount from the card conversion database.
 * CalculateResults_Old instead splits cards by duplicate currency type; Setup calls only
 * CalculateResults.
 */
using System.Collections.Generic;
using MTGPQ.Data;
using TMPro;
using UnityEngine;

public class BoosterRecapView : MonoBehaviour
{
    [SerializeField] private BoosterRarityRecap _commonRecap;
    [SerializeField] private BoosterRarityRecap _uncommonRecap;
    [SerializeField] private BoosterRarityRecap _rareRecap;
    [SerializeField] private BoosterRarityRecap _mythicRecap;
    [SerializeField] private BoosterRarityRecap _masterpieceRecap;

    [SerializeField] private TextMeshProUGUI _totalStandardCurrency;
    [SerializeField] private TextMeshProUGUI _totalLegacyCurrency;

    [SerializeField] private TextMeshProUGUI m_textTotalSoftCurrency;

    public void Setup(List<BoosterCard> cards)
    {            
        // The three totals come back as out parameters from the same pass that builds the
        // per-rarity dictionary.
        Dictionary<Rarity, Recap> results = CalculateResults(cards, out int totalStandard, out int totalLegacy, out int totalSoft);

        // Each rarity read here must be seeded in the dictionary, or the indexer throws. The five
        // row references are used without null checks, so all must be assigned.
        _commonRecap.Setup(results[Rarity.Common]);
        _uncommonRecap.Setup(results[Rarity.Uncommon]);
        _rareRecap.Setup(results[Rarity.Rare]);
        _mythicRecap.Setup(results[Rarity.Mythic]);
        _masterpieceRecap.Setup(results[Rarity.Masterpiece]);

        if (_totalStandardCurrency != null)
        {
            _totalStandardCurrency.text = totalStandard.ToString();
        }

        if (_totalLegacyCurrency != null)
        {
            _totalLegacyCurrency.text = totalLegacy.ToString();
        }
        if(m_textTotalSoftCurrency != null)
        {
            m_textTotalSoftCurrency.text = totalSoft.ToString();
        }
    }
    
    protected Dictionary<Rarity, Recap> CalculateResults_Old(
        List<BoosterCard> cards, 
        out int totalStandard, 
        out int totalLegacy, 
        out int totalSoft)
    {
        Dictionary<Rarity, Recap> results = new Dictionary<Rarity, Recap>
        {
            {Rarity.Common, new Recap()},
            {Rarity.Uncommon, new Recap()},
            {Rarity.Rare, new Recap()},
            {Rarity.Mythic, new Recap()},
            {Rarity.Masterpiece, new Recap()}
        };

        totalStandard = 0;
        totalLegacy = 0;
        totalSoft = 0;
        
        for (int i = 0; i < cards.Count; i++)
        {
            BoosterCard card = cards[i];
            // A card whose rarity is not one of the five seeded keys makes this lookup throw.
            Recap recap = results[card.CollectionCard.Data.Rarity];
            // Only Basic and Premium duplicates are tallied. Soft, Hard and Elite log an error and
            // add nothing, and totalSoft always stays 0.
            switch (card.DuplicateCurrency)
            {
                case CurrencyType.Soft:
                case CurrencyType.Hard:
                case CurrencyType.Elite:
                    Debug.LogError("Converting to regular currencies is not supported");
                    break;
                case CurrencyType.Basic:
                    recap.LegacyCardCount++;
                    recap.LegacyCurrencyAmount += card.DuplicateCurrencyAmount;
                    totalLegacy += card.DuplicateCurrencyAmount;
                    break;
                case CurrencyType.Premium:
                    recap.StandardCardCount++;
                    recap.StandardCurrencyAmount += card.DuplicateCurrencyAmount;
                    totalStandard += card.DuplicateCurrencyAmount;
                    break;
            }
        }

        return results;
    }
    
    protected Dictionary<Rarity, Recap> CalculateResults(
        List<BoosterCard> cards, 
        out int iTotalStandard, 
        out int iTotalLegacy, 
        out int iTotalSoft)
    {
        // Seeding every rarity up front gives rows with no cards a Recap of zeros.
        Dictionary<Rarity, Recap> results = new Dictionary<Rarity, Recap>
        {
            {Rarity.Common, new Recap()},
            {Rarity.Uncommon, new Recap()},
            {Rarity.Rare, new Recap()},
            {Rarity.Mythic, new Recap()},
            {Rarity.Masterpiece, new Recap()}
        };

        iTotalStandard = 0;
        iTotalLegacy = 0;
        iTotalSoft = 0;

        // Looked up once before the loop and reused for every card.
        ICardConversionDatabase conversionDb =
            ApplicationContextProxy.StaticDatabaseLocator.Get<ICardConversionDatabase>();

        for (int i = 0; i < cards.Count; i++)
        {
            BoosterCard card = cards[i];
            Rarity rarity = card.CollectionCard.Data.Rarity;
            Recap recap = results[rarity];

            // Every card counts as both a legacy card and a soft card, whatever its
            // DuplicateCurrency. The standard fields stay 0.
            recap.LegacyCardCount++;
            recap.SoftCardCount++;
            recap.LegacyCurrencyAmount += card.DuplicateCurrencyAmount;
            iTotalLegacy += card.DuplicateCurrencyAmount;

            // Example: two rares, where the rare conversion's SoftAmount is 5, give the Rare recap
            // SoftCardCount 2 and SoftCurrencyAmount 10, and add 10 to iTotalSoft.
            int iSoftAmount = conversionDb.GetCardConversionByRarity(rarity).GetComponent<CardConversionData>().SoftAmount;

            recap.SoftCurrencyAmount += iSoftAmount;
            iTotalSoft += iSoftAmount;
        }

        return results;
    }
    /// <summary>
    /// A reference type, so the Recap fetched from the dictionary is updated in place without being
    /// written back.
    /// </summary>
    public class Recap
    {
        public int StandardCardCount;
        public int StandardCurrencyAmount;

        public int LegacyCardCount;
        public int LegacyCurrencyAmount;

        public int SoftCardCount;
        public int SoftCurrencyAmount;
    }
}
