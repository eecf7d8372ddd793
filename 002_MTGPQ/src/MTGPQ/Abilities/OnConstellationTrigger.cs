/*
 * Fires abilities on constellation events and plays the matching visual effect. CheckAny applies
 * the controller and self-exclusion filters. Once both pass, it starts an animation coroutine on
 * the game controller. For a creature source it runs on the battlefield view; for a support source
 * it runs on that card's support gem view. A null filter accepts the event with no animation, the
 * own-card description is empty, and the any-card text is one of three fixed sentences chosen by
 * control type.
 */
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Controller;


using System.Text;

namespace MTGPQ.Abilities
{
    [TriggerResolver(TriggerType.OnConstellation)]
    public class OnConstellationTrigger : TriggerBase
    {
        protected override bool CheckAny(AbilityEventData pAbilityEventData, AbilityData pAbilityData)
        {
            if (pAbilityData.Filter == null)
                return true;

            // check controller type
            if (!ControllerMatchesFilter(pAbilityEventData.TriggerController, pAbilityEventData.SourceController, pAbilityData.Filter))
                return false;

            if (pAbilityData.Filter.ExcludeSelf && pAbilityEventData.TriggerCard == pAbilityEventData.SourceCard)
            {
                return false;
            }

            // The animation targets the ability's source card, not the trigger card. It runs as a
            // side effect of the check, so each passing check with a filter starts one coroutine.
            // A source that is neither a creature nor a support plays nothing.
            var a_Card = pAbilityEventData.SourceCard;
            if (a_Card.IsCreature)
            {
                gameController.StartCoroutine(pAbilityEventData.SourceController.BattlefieldController.BattlefieldView.DoAnimateConstellation(a_Card));
            }
            else if (a_Card.IsSupport)
            {
                var a_GemView = gameController.BoardController.GetSupportGemView(a_Card);
                gameController.StartCoroutine(a_GemView.DoAnimateConstellation());
            }

            return true;
        }

        protected override bool CheckThis(AbilityEventData pAbilityEventData, AbilityData pAbilityData)
        {
            return true;
        }

        protected override string GetDescriptionThis(CardData pCard, AbilityData pAbilityData)
        {
            StringBuilder sb = new StringBuilder();

            return sb.ToString();
        }

        protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
        {
            StringBuilder sb = new StringBuilder();

            // filter
            var filter = abilityData.Filter;
            // The text depends only on ControlType; no other filter field changes it.
            if(filter == null || filter.ControlType == ControlType.Any)
            {
                sb.AppendFormat("Whenever any aura is casted or enchantment enter battlefield");
            }
            else if(filter.ControlType == ControlType.Control)
            {
                sb.AppendFormat("Whenever a aura is casted or enchantment enter battlefield in your control");
            }
            else if(filter.ControlType == ControlType.DontControl)
            {
                sb.AppendFormat("Whenever a aura is casted or enchantment enter battlefield in your opponent control");
            }

            return sb.ToString();
        }
    }
}
