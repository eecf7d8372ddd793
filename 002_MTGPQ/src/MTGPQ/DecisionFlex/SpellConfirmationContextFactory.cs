/*
 * Produces exactly one context holding only the player and opponent entries, so a spell
 * confirmation decision is scored once against the overall game state rather than once per option.
 */
using System.Collections.Generic;
using MTGPQ.Controller;
using MTGPQ.Model;
using UnityEngine;
using TenPN.DecisionFlex;

namespace MTGPQ.DecisionFlex 
{
	public class SpellConfirmationContextFactory : GameContextFactoryBase
	{
		public SpellConfirmationContextFactory()
		{
		}

        public override IList<IContext> AllContexts()
        {
            List<IContext> contextList = new List<IContext>();

            ContextDictionary cxtDictionary = new ContextDictionary();
            PlayerContext playerContext = GetPlayerContext();
            PlayerContext opponentContext = GetOpponentContext();
            playerContext.AddToContextDictionary(cxtDictionary);
            opponentContext.AddToContextDictionary(cxtDictionary);

            // With a single entry, the decision has just one option to weigh.
            contextList.Add(cxtDictionary);

            return contextList;
        }
    }
}
