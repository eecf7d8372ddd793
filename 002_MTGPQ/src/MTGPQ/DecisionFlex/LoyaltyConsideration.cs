namespace MTGPQ.DecisionFlex
{
    using UnityEngine;
    using MTGPQ.Model;
    using MTGPQ.Controller;
    using System.Collections.Generic;
    using MTGPQ.Data;
    using MTGPQ.UI;

    public class LoyaltyConsideration : GemSwapConsideration {

        // On every match, add this x weight
        [SerializeField]
        private float m_fLoyaltyWeight = 1;

        protected override float MakeConsideration(PlayerController pPlayer, PlayerController pOpponent, BoardController pBoard, GemSwapOutcome pGemSwapOutcome ) {
            List<List<PlaneswalkerAbilityData>> lAbilities = pPlayer.PlaneswalkerAbilityController.GetAbilities();
            PlaneswalkerAbilityData pMostExpensiveAbility = GetMostExpensiveAbility( lAbilities );
            // Check if we have an ability
            if (pMostExpensiveAbility != null) {
                float fAccumulated = pPlayer.PlaneswalkerAbilityController.PlaneswalkerAbilityPool.Accumulated;
                // The amount of loyalty we want to calculate is the amount of Abilities we currently have
                // compared to the amount of loyalty needed for the most expensive Ability
                float fLoyaltyGainAmount = Mathf.InverseLerp(0, pMostExpensiveAbility.Cost, fAccumulated);
                // This checks if we got a planeswalker match so we know if our AI should use this consideration
                for (int i = 0; i < pGemSwapOutcome.MatchResults.Count; i++)
                {
                    for (int j = 0; j < pGemSwapOutcome.MatchResults[i].Matches.Count; j++)
                    {
                        GemType eGemType = pGemSwapOutcome.MatchResults[i].Matches[j].Type;
                        if (eGemType == GemType.Planeswalker)
                        {
                            return fLoyaltyGainAmount * m_fLoyaltyWeight;
                        }
                    }
                }
            }
            return 0;
        }

        private PlaneswalkerAbilityData GetMostExpensiveAbility(List<List<PlaneswalkerAbilityData>> lAbilities) {
            int tMostAmount = int.MinValue;
            PlaneswalkerAbilityData pHighestCostItem = null;
            if (lAbilities != null) {
                for (int i = 0; i < lAbilities.Count; ++i) {
                    //When we first get in here, we only want the cost of the first ability, not the list
                    if (lAbilities[i][0].Cost > tMostAmount) {
                        tMostAmount = lAbilities[i][0].Cost;
                        pHighestCostItem = lAbilities[i][0];
                    }
                }
            }
            return pHighestCostItem;
        }

    }
}
