/*
 * Reuses the cast-card trigger for mutate events, adds power and toughness limits on the trigger
 * card, and rewords the inherited description.
 */
using UnityEngine;

using MTGPQ.Data;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnCardMutated)]
    public class OnCardMutatedTrigger : OnCastCardTrigger
    {

        protected override bool CheckThis(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            return base.CheckThis(abilityEventData, abilityData);
        }

        protected override bool CheckAny(AbilityEventData abilityEventData, AbilityData abilityData)
        {
            bool ret = true;

            // The base cast checks must pass first; the stat limits can then only narrow the
            // result.
            if (!(base.CheckAny(abilityEventData, abilityData)))
            {
                ret = false;
            }
            else
            {
                Model.Stats stats = abilityEventData.TriggerCard.GetComponent<Model.Stats>();
                // A trigger card without a Stats component skips both stat limits and passes.
                // UseBaseStatsComparison chooses base over current values. For example, a 2/2
                // buffed to 4/4 is compared with power 2 when base stats are used, and with 4
                // otherwise.
                if (stats != null)
                {
                    int powerToCompare = abilityData.Filter.UseBaseStatsComparison ? stats.BasePower : stats.CurrentPower;
                    if (abilityData.Filter.Power != null && !abilityData.Filter.Power.Check(powerToCompare, abilityEventData))
                    {
                        ret = false;
                    }

                    // Toughness is tested only when power passed, so the first failing limit
                    // decides the result.
                    if (ret)
                    {
                        int toughnessToCompare = abilityData.Filter.UseBaseStatsComparison ? stats.BaseToughness : stats.CurrentToughness;
                        if (abilityData.Filter.Toughness != null && !abilityData.Filter.Toughness.Check(toughnessToCompare, null))
                        {
                            ret = false;
                        }
                    }
                }
            }

            return ret;
        }

        protected override string GetDescriptionThis(CardData card, AbilityData abilityData)
        {
            return "When gains mutate:" + base.GetDescriptionThis(card, abilityData);
        }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            // The order of the replacements matters: "casted" is replaced before "cast", so it
            // becomes "Mutated" rather than "Mutateed".
            return base.GetDescriptionAny(card, abilityData).Replace("casted", "Mutated").Replace("cast", "Mutate");
        }
    }
}
