using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;

namespace MTGPQ.Controller
{
    // The deck editing screen's controller: only the edit state its callers open it in is written yet
    public class DeckEditController : MonoBehaviour
    {
        public enum EditState
        {
            ViewDeck,
        }

        // The cards an encounter's eligibility lets the player fight with (the colors it names; no eligibility: all)
        public static List<CollectionCard> FilterElligibleCollection(List<CollectionCard> lCards, ElligibilityData pEligibility, ManaData pPlaneswalkerMana)
        {
            return lCards.FindAll(c => IsCardElligible(c.ManaData, pEligibility));
        }

        public static bool AreAllCardsValid(Deck pDeck, ElligibilityData pEligibility, ManaData pPlaneswalkerMana)
        {
            ICardDatabase pCards = ApplicationContextProxy.StaticDatabaseLocator.Get<ICardDatabase>();
            return pDeck.Cards.TrueForAll(sCardId => IsCardElligible(pCards.GetCard(sCardId).GetComponent<ManaData>(), pEligibility));
        }

        private static bool IsCardElligible(ManaData pCardMana, ElligibilityData pEligibility)
        {
            if (pEligibility == null || pEligibility.Color == null || pEligibility.Color.ManaColors == null || pEligibility.Color.ManaColors.Count == 0)
            {
                return true;
            }
            int iFound = pEligibility.Color.ManaColors.FindAll(eColor => Mana.GetManaAmount(pCardMana, eColor) > 0).Count;
            switch (pEligibility.Color.Operator)
            {
            case BooleanOperator.And:
                return iFound == pEligibility.Color.ManaColors.Count;
            case BooleanOperator.Non:
                return iFound == 0;
            }
            return iFound > 0;
        }
    }
}
