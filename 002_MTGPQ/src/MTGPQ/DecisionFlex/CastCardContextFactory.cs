namespace MTGPQ.DecisionFlex {
    using UnityEngine;
	using TenPN.DecisionFlex;
    using System.Collections.Generic;
    using MTGPQ.Model;

	public class CastCardContextFactory : GameContextFactoryBase {

        // In the creature context factory, we check if we have a card in the battlefield that we're matching
        // If this is the case, we're going to get the card info from the battlefield and not from the gem's card
        // This would allow us to check things like: Type, Subtype, Strength, Supertype, etc
        // This should be the default flow, because that's where the cards that we did cast are "living"
        // However, there is some risk that these cards could've been changed and that the last known card we cast
        // which is being saved in the gem, is more up to date
        // (for instance, from the hand, the card has a higher toughness and the card in the board has a lower one because it's already taken some damage)
        // If we want our AI to take this into account, we can set this to false so it is checking that instead
        public bool m_bUseCardInBattlefield = false;

		public override IList<IContext> AllContexts() {
      List<IContext> contexts = new List<IContext>();
      // Casting a card
      Card card = m_pSourceCard;
      if (m_bUseCardInBattlefield && m_pSourceCard != null) {
        Creature pCreature = GetPlayerContext().PlayerController.BattlefieldController.GetCreatureByStaticID(card.StaticID);
        if (pCreature != null)
        {
          card = pCreature.Card;
        }
      }
      ContextDictionary pDictionary = new ContextDictionary();
      new CardContext( "Card", card, true ).AddToContextDictionary( pDictionary );
      contexts.Add( pDictionary );

      return contexts;
		}

        private Card m_pSourceCard;
        public void SetSource(Card pCard) {
           m_pSourceCard = pCard;
        }
    }
}
