/*
 * Scores a gem swap by the supports on its matched gems. A player's support counts only if its
 * card subtypes pass the player filter, and an opponent's support only if they pass the opponent
 * filter. Each filter is a subtype list combined with a boolean operator. The two counts are
 * weighted per side, and the sum is scaled by a total weight. The filter fields are serialized but
 * hidden in the inspector, and are reached through the public properties.
 */
namespace MTGPQ.DecisionFlex {
    using System.Collections.Generic;
    using MTGPQ.Controller;
	using MTGPQ.Model;
    using MTGPQ.Data;
    using UnityEngine;

    public class SupportSubtypeConsideration : GemSwapConsideration {

        /// <summary>
        /// Operator for the player filter; CheckSubtype shows how each value is applied.
        /// </summary>
        [SerializeField, HideInInspector]
        private BooleanOperator ePlayerSupportSubtypesOperator;

        [SerializeField, HideInInspector]
		private BooleanOperator m_eOpponentSupportSubtypesOperator;

        // Total weight of the support consideration
        [SerializeField]
        private float m_fTotalWeight = 1f;

        // Weight if the candidate is for the player controller
        [SerializeField]
        private float m_fPlayerWeight = 1f;

        // Weight if the candidate is for the opponent controller
        [SerializeField]
        private float m_fOpponentWeight = 1f;
        
        /// <summary>
        /// An empty player subtype list disables the player filter, so every player support counts.
        /// </summary>
        [SerializeField, HideInInspector]
        private List<CardSubType> m_lPlayerSupportSubtypes = new List<CardSubType>();

        /// <summary>
        /// Likewise, an empty opponent list lets every opponent support count.
        /// </summary>
        [SerializeField, HideInInspector]
		private List<CardSubType> m_lOpponentSupportSubtypes = new List<CardSubType>();

        public List<CardSubType> PlayerSupportSubtypes {
            get { return m_lPlayerSupportSubtypes; }
            set { m_lPlayerSupportSubtypes = value; }
        }

        public BooleanOperator PlayerSupportSubtypesOperator {
            get { return ePlayerSupportSubtypesOperator; }
            set { ePlayerSupportSubtypesOperator = value; }
        }

        public List<CardSubType> OpponentSupportSubtypes {
            get { return m_lOpponentSupportSubtypes; }
            set { m_lOpponentSupportSubtypes = value; }
        }

        public BooleanOperator OpponentSupportSubtypesOperator {
            get { return m_eOpponentSupportSubtypesOperator; }
            set { m_eOpponentSupportSubtypesOperator = value; }
        }

        protected override float MakeConsideration(PlayerController pPlayer, PlayerController pOpponent, BoardController pBoard, GemSwapOutcome pGemSwapOutcome)
        {
            int iPlayerSupports = 0;
            int iOpponentSupports = 0;

            // Check if there are any matches where gems have support
            for (int i = 0; i < pGemSwapOutcome.MatchResults.Count; i++)
            {
                for (int j = 0; j < pGemSwapOutcome.MatchResults[i].Matches.Count; j++)
                {
                    Match pMatch = pGemSwapOutcome.MatchResults[i].Matches[j];
                    for (int k = 0; k < pMatch.Gems.Count; k++)
                    {
                        Gem pGem = pBoard.Board.GetGem(pMatch.Gems[k].X, pMatch.Gems[k].Y);
                        // Null gems and gems without a support are skipped before the controller
                        // and subtype checks.
                        if (pGem != null && pGem.Support != null)
                        {
                            Support pSupport = pGem.Support;
                            // The controller is compared first, so a support is tested against the
                            // subtype list and operator of the side that controls it.
                            if (pSupport.Card.Controller == pPlayer && CheckSubtype(pSupport.Card.SubTypes, PlayerSupportSubtypes, PlayerSupportSubtypesOperator))
                            {
                                iPlayerSupports++;
                            }
                            else if (pSupport.Card.Controller == pOpponent && CheckSubtype(pSupport.Card.SubTypes, OpponentSupportSubtypes, OpponentSupportSubtypesOperator))
                            {
                                iOpponentSupports++;
                            }
                        }
                    }
                }
            }

            float fPlayerLoyaltyWeight = iPlayerSupports * m_fPlayerWeight;
            float fOpponentLoyaltyWeight = iOpponentSupports * m_fOpponentWeight;

            // For example, 3 player supports and 1 opponent support passing their filters, with
            // weights 1 and 2 and total weight 0.5, give (3 + 2) × 0.5 = 2.5.
            return (fPlayerLoyaltyWeight + fOpponentLoyaltyWeight) * m_fTotalWeight;
        }

        // Special cases : 
        // If our update list is nothing, we want to ignore the subtypes
        // (ex : any support can be weighted for player or opponent)
        private bool CheckSubtype(List<CardSubType> lSupportSubtypes, List<CardSubType> lCompareSupportSubtypes, BooleanOperator eBooleanOperator) {
            // Returns true for an empty or null filter list. Otherwise a support with null
            // subtypes fails, and the operator decides the rest: Or needs any listed subtype, And
            // needs all of them, and any other operator value needs none of them.
            if (lCompareSupportSubtypes != null && lCompareSupportSubtypes.Count > 0) {
                if (lSupportSubtypes != null) {
                    // For example, with filter [A, B] and support subtypes [A]: Or passes, And
                    // fails on B, and the remaining case fails on A.
                    if (eBooleanOperator == BooleanOperator.Or)
                    {
                        for (int i = 0; i < lCompareSupportSubtypes.Count; ++i)
                        {
                            CardSubType eCardSubtype = lCompareSupportSubtypes[i];
                            if (lSupportSubtypes.Contains(eCardSubtype))
                            {
                                return true;
                            }
                        }
                    }
                    else if (eBooleanOperator == BooleanOperator.And)
                    {
                        for (int i = 0; i < lCompareSupportSubtypes.Count; ++i)
                        {
                            CardSubType eCardSubtype = lCompareSupportSubtypes[i];
                            if (!lSupportSubtypes.Contains(eCardSubtype))
                            {
                                return false;
                            }
                        }
                        return true;
                    }
                    else
                    {
                        // Any operator other than Or and And lands here and acts as an exclusion,
                        // so a single shared subtype rejects the support.
                        for (int i = 0; i < lCompareSupportSubtypes.Count; ++i)
                        {
                            CardSubType eCardSubtype = lCompareSupportSubtypes[i];
                            if (lSupportSubtypes.Contains(eCardSubtype))
                            {
                                return false;
                            }
                        }
                        return true;
                    }
                }
                // Reached when the support's subtypes are null, or when the Or loop finds none of
                // the listed subtypes on the card.
                return false;
            }
            return true;
        }
    }
}
