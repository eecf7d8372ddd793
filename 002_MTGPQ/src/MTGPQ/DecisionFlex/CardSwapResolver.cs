/*
 * Exposes a decision ticker as a card swap resolver: each Execute call runs one decision and
 * returns whether its selection is valid.
 */
using MTGPQ.AI;
using MTGPQ.Controller;
using MTGPQ.Model;
using MTGPQ.Data;
using UnityEngine;
using TenPN.DecisionFlex;

namespace MTGPQ.DecisionFlex
{
	public class CardSwapResolver : DecisionTicker, ICardSwapResolver
	{
        public string Name
        {
            get { return gameObject.name; }
        }

        public bool Execute()
        {
            MakeDecision();
            return Selection.IsValid;
        }
    }
}
