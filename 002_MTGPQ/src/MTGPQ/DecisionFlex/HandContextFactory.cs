/*
 * Builds one decision context for each card in the current player's hand. Each context holds the
 * player and opponent contexts plus that card under the key Card, so the decision system scores
 * every hand card as its own option.
 */
using System.Collections.Generic;
using MTGPQ.Controller;
using MTGPQ.Model;
using UnityEngine;
using TenPN.DecisionFlex;

namespace MTGPQ.DecisionFlex 
{
	public class HandContextFactory : GameContextFactoryBase
	{
		public HandContextFactory()
		{
		}

        public override IList<IContext> AllContexts()
        {
            PlayerContext playerContext = GetPlayerContext();
            PlayerContext opponentContext = GetOpponentContext();
            List<IContext> contextList = new List<IContext>();
            List<Card> cardList = playerContext.PlayerController.Player.Hand.GetCards();

            // An empty hand gives an empty list. A fresh dictionary is made for each card so that
            // the card entries of different options never overwrite one another.
            for (int cardIndex = 0; cardIndex < cardList.Count; cardIndex++)
            {
                ContextDictionary cxtDictionary = new ContextDictionary();
                playerContext.AddToContextDictionary(cxtDictionary);
                opponentContext.AddToContextDictionary(cxtDictionary);

                CardContext cardContext = new CardContext("Card", cardList[cardIndex], true);
                cardContext.AddToContextDictionary(cxtDictionary);

                contextList.Add(cxtDictionary);
            }

            return contextList;
        }
    }
}
