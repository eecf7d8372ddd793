/*
 * Decides whether the source player or the opponent has the strongest creature on the battlefield.
 * Check pools both players' battlefield creatures, orders them by power and reverses that order.
 * It then takes each player's first creature in the reversed list as that player's pick. The two
 * picks' CurrentPower values are compared according to the filter's ControlType, and
 * GetDescription renders the matching sentence.
 */
using System.Collections.Generic;
using MTGPQ.Abilities;
using MTGPQ.Actions;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Selectors;
using System.Text;

namespace MTGPQ.Conditions
{
    [ConditionResolver(ConditionType.CreatureGreatestPower)]
    public class CreatureGreatestPowerCondition : ConditionBase
    {
        //
        // Methods
        //
        public CreatureGreatestPowerCondition()
        {
        }

        public override bool Check(AbilityEventData pAbilityEventData, ConditionData conditionData)
        {
            List<Creature> targets = new List<Creature>();

            //Source player creatures
            PlayerController targetController = 
                pAbilityEventData.SourceController;
            targets.AddRange(targetController.Player.Battlefield.GetCreatures());

            //Opponent creatures
            PlayerController opponentPlayerController = 
                GameController.GetNextPlayerController(pAbilityEventData.SourceController.Player.Id);
            targets.AddRange(opponentPlayerController.Player.Battlefield.GetCreatures());

            // Reverse flips the order SortTarget produced, and it is the only difference from the
            // lowest-power condition, so FindStrongestCreatureByPlayerID reads each player's
            // creature from the opposite end of the sort.
            SelectorBase.SortTarget(targets, VariableCountType.Power, false);
            targets.Reverse();

            bool conditionResult = false;
            // With no creatures on either side the result stays false; any ControlType other than
            // Control or DontControl also leaves it false.
            if(targets.Count > 0)
            {
                Creature creatureControl1 = FindStrongestCreatureByPlayerID(targets, targetController.Player.Id);
                Creature creatureControl2 = FindStrongestCreatureByPlayerID(targets, opponentPlayerController.Player.Id);

                if (conditionData.Filter.ControlType == ControlType.Control)
                {
                    //Control and opponent creature power comparison
                    if (creatureControl2 != null && creatureControl1 != null){
                        // Strict comparison: a tie such as 4 against 4 is false, so neither player
                        // counts as having the greatest power.
                        conditionResult = creatureControl1.CurrentPower > creatureControl2.CurrentPower;
                    }else if(creatureControl2 == null && creatureControl1 != null){
                        // The source player has a creature and the opponent has none, which counts
                        // as having the strongest.
                        conditionResult = true;
                    }
                }
                else if (conditionData.Filter.ControlType == ControlType.DontControl)
                {
                    //Control and opponent creature power comparison
                    if (creatureControl2 != null && creatureControl1 != null)
                    {
                        conditionResult = creatureControl1.CurrentPower < creatureControl2.CurrentPower;
                    }
                    else if (creatureControl2 != null && creatureControl1 == null)
                    {
                        conditionResult = true;
                    }
                }
            }

            return conditionResult;
        }

        /// <summary>
        /// Returns the first creature in list order whose controller's player id matches, or null
        /// when that player has none; the list's order decides which creature that is.
        /// </summary>
        private Creature FindStrongestCreatureByPlayerID(List<Creature> plCards, string playerID)
        {
            Creature card = null;
            for (int i = 0; i < plCards.Count; i++)
            {
                if (plCards[i].Card.Controller.Player.Id.Equals(playerID))
                {
                    card = plCards[i];
                    break;
                }
            }

            return card;
        }

        public override string GetDescription(CardData cardData, ConditionData conditionData)
        {
            FilterData filter = conditionData.Filter;
            StringBuilder sb = new StringBuilder();

            // ControlType values other than Control and DontControl produce an empty string.
            switch (filter.ControlType)
            {
                case ControlType.Control:
                    sb.Append("you have the creature with the greatest power");
                    break;
                case ControlType.DontControl:
                    sb.Append("your opponent has the creature with the greatest power");
                    break;
            }

            return string.Format("{0}", sb.ToString());
        }
    }
}
