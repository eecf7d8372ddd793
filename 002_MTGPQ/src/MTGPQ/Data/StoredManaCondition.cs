/*
 * Totals stored mana on cards and tests it with the filter's count comparison, passing outright
 * when there is no filter or count. SourceType.This reads only the source card. Otherwise cards
 * come from the filter's location, and only those passing CheckCard add to the sum. Subclasses
 * choose which stored value is read by overriding GetTargetMana.
 */
using System.Collections.Generic;
using MTGPQ.Conditions;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Abilities;
using MTGPQ.Model;

namespace MTGPQ.Data
{
    [ConditionResolver(ConditionType.StoredMana)]
    public class StoredManaCondition : ConditionBase
    {
        public StoredManaCondition() { }

        public override bool Check(AbilityEventData pAbilityEventData, ConditionData pConditionData)
        {
            FilterData filterData = pConditionData.Filter;
            if (filterData == null || filterData.Count == null)
            {
                return true;
            }
            int mana = 0;
            if (pConditionData.SourceType == SourceType.This)
            {
                Card card = pAbilityEventData.SourceCard;
                // A missing source card leaves the total at 0, which is still passed to the
                // comparison.
                if (card != null)
                {
                    mana = GetTargetMana(card.Mana.Accumulated);
                }
            } else
            {
                List<Card> cards = AbilityUtils.GetCardsFromLocation(pAbilityEventData, filterData, GameController);
                for (int i = 0; i < cards.Count; i++)
                {
                    Card card = cards[i];
                    if (!AbilityUtils.CheckCard(card, filterData, pAbilityEventData.SourceController, pAbilityEventData))
                    {
                        // Decrementing i after the removal keeps the next card, which shifts into
                        // slot i, from being skipped.
                        cards.RemoveAt(i--);
                    } else
                    {
                        mana += GetTargetMana(card.Mana.Accumulated);
                    }
                }
            }
            return filterData.Count.Check(mana);
        }

        public override string GetDescription(CardData card, ConditionData conditionData)
        {
            return string.Empty;
        }

        /// <summary>
        /// Hook for derived conditions; the base version reads StoredMana from the accumulated mana
        /// data.
        /// </summary>
        protected virtual int GetTargetMana(ManaData pManaData)
        {
            return pManaData.StoredMana;
        }
    }
}
