/*
 * Wraps a decision ticker as a resolver for exiling a card from hand: Execute runs one decision
 * and reports whether the resulting selection is valid.
 */
using MTGPQ.AI;
using MTGPQ.Controller;
using MTGPQ.Model;
using MTGPQ.Data;
using UnityEngine;
using TenPN.DecisionFlex;

namespace MTGPQ.DecisionFlex
{
	public class CardExileFromHandResolver : DecisionTicker, IExileCardFromHandResolver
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
