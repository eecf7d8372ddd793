/*
 * Passes when at least one player chosen by the filter and source type holds mana matching the
 * filter's mana colors under its boolean operator, as judged by that player's mana
 * ContainsAnyColor. The description is empty.
 */
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Abilities;
using System.Runtime.CompilerServices;
using MTGPQ.Controller;
using System.Collections.Generic;

namespace MTGPQ.Conditions
{
    [ConditionResolver(ConditionType.PlaneswalkerManaColor)]
    public class PlaneswalkerManaColor : ConditionBase
    {
        public PlaneswalkerManaColor() { }

        public override bool Check(AbilityEventData pAbilityEventData, ConditionData pConditionData)
        {
            List<PlayerController> players = AbilityUtils.GetPlayersFromLocation(pAbilityEventData, pConditionData.Filter, pConditionData.SourceType, GameController);
            // Because the result starts false and each player's answer is OR-ed in, an empty
            // player list fails and any one matching player passes.
            bool result = false;
            foreach (PlayerController player in players)
            {
                result |= player.Player.Mana.ContainsAnyColor(pConditionData.Filter.ManaColorFilter.ManaColors, pConditionData.Filter.ManaColorFilter.Operator);
            }
            return result;
        }
        public override string GetDescription(CardData pCard, ConditionData pConditionData)
        {
            return string.Empty;
        }
    }
}
