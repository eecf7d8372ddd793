/*
 * Checks whether it is currently the source controller's turn (Control) or not (DontControl) by
 * comparing its player id with that of the game's current player controller. GetDescription
 * returns the matching sentence for each of those two cases.
 */
using MTGPQ.Abilities;
using MTGPQ.Conditions;
using MTGPQ.Controller;
using MTGPQ.Data;
using UnityEngine;

namespace MTGPQ.Conditions
{
    [ConditionResolver(ConditionType.CurrentTurn)]
    public class CurrentTurnCondition : ConditionBase
    {
        //
        // Methods
        //
        public CurrentTurnCondition()
        {
        }

        public override bool Check(AbilityEventData pAbilityEventData, ConditionData conditionData)
        {
            // A missing filter passes, as does any ControlType other than Control and DontControl.
            if (conditionData.Filter == null)
                return true;

            FilterData filter = conditionData.Filter;
            // The current player controller is read from the game controller on every check.
            PlayerController activePlayerController = GameController.GetCurrentPlayerController();

            if (filter.ControlType == ControlType.Control)
            {
                return pAbilityEventData.SourceController.Player.Id.Equals(activePlayerController.Player.Id);
            }
            else if (filter.ControlType == ControlType.DontControl)
            {
                return !pAbilityEventData.SourceController.Player.Id.Equals(activePlayerController.Player.Id);
            }

            return true;
        }

        public override string GetDescription(CardData card, ConditionData conditionData)
        {
            FilterData filter = conditionData.Filter;

            if (filter.ControlType == ControlType.Control)
            {
                return string.Format("it is your turn");
            }
            else if (filter.ControlType == ControlType.DontControl)
            {
                return string.Format("it is not your turn");
            }

            // Returned for ControlType values that have no sentence, such as Any.
            return "?error?";
        }
    }
}
