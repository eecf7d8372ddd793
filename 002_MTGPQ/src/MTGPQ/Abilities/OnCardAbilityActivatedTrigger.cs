/*
 * Resolves the trigger fired when a card's ability is activated, matching on the selection outcome
 * the event carries. Both checks first require the ability's expected selection status to equal
 * the event's status. They then test the event's selected option against the filter's Count
 * comparison. The Any path also runs CardMatchesFilter on the trigger card. GetStatusText supplies
 * the outcome phrase that both descriptions use.
 */
using System.Text;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Selectors;
using UnityEngine;

namespace MTGPQ.Abilities
{
    [TriggerResolver (TriggerType.OnCardAbilityActivated)]
    public class OnCardAbilityActivatedTrigger : TriggerBase
    {
        protected override bool CheckThis (AbilityEventData abilityEventData, AbilityData abilityData)
        {
            bool status = false;

            // All three conditions must hold, so with no filter or no Count, CheckThis never
            // matches. For example, a matching status with a null Filter.Count still returns
            // false.
            if (abilityData.GetSelectionStatus () == abilityEventData.SelectionStatus &&
                abilityData.Filter != null &&
                abilityData.Filter.Count != null)
            {
                status = abilityData.Filter.Count.Check (abilityEventData.SelectedOption);
            }

            return status;
        }

        protected override bool CheckAny (AbilityEventData pAbilityEventData, AbilityData pAbilityData)
        {
            // Starts as true, so a missing filter or Count lets the event through on status alone,
            // which differs from CheckThis.
            bool status = true;

            if (pAbilityData.GetSelectionStatus () == pAbilityEventData.SelectionStatus)
            {
                if (status && pAbilityData.Filter != null && pAbilityData.Filter.Count != null)
                {
                    status = pAbilityData.Filter.Count.Check (pAbilityEventData.SelectedOption);
                }

                // Skipped once status is false, so CardMatchesFilter only runs after the count
                // check has passed.
                if (status && !CardMatchesFilter (pAbilityEventData.TriggerCard, pAbilityData.Filter, pAbilityEventData))
                {
                    status = false;
                }
            }
            else
            {
                status = false;
            }

            return status;
        }

        protected override string GetDescriptionThis (CardData card, AbilityData abilityData)
        {
            StringBuilder builder = new StringBuilder ();
            FilterData filterData = abilityData.Filter;

            // Example: Success status with a non-Any Count comparison gives "When <title>
            // activates ability, if Successfully cast,  at index <value>,". The double space comes
            // from the status text ending in a space.
            builder.AppendFormat ("When {0} activates ability",card.Title);

            builder.Append (GetStatusText (abilityData));

            // A comparison type of Any means there is no index restriction, so the index text is
            // left out.
            if (filterData.Count != null && filterData.Count.ComparisonType != ComparisonType.Any)
            {
                builder.AppendFormat (" at index {0}", DescriptionGenerator.GetComparisonValue (abilityData.Filter.Count, true));
            }

            builder.Append (",");

            return builder.ToString ();
        }

        protected override string GetDescriptionAny (CardData card, AbilityData abilityData)
        {
            StringBuilder builder = new StringBuilder ();
            FilterData filterData = abilityData.Filter;

            // ControlType.Any adds no player phrase, so "Whenever" is followed directly by the
            // status text.
            builder.Append ("Whenever");
            if (filterData.ControlType == ControlType.Control)
            {
                builder.Append (" your vanguard uses ability");
            }
            else if (filterData.ControlType == ControlType.DontControl)
            {
                builder.Append (" your opponent's vanguard uses ability");
            }

            builder.Append (GetStatusText (abilityData));

            // This branch depends on Count.Value being positive rather than on the comparison
            // type. It also formats the comparison value with false instead of true.
            if (filterData.Count != null && filterData.Count.Value > 0)
            {
                builder.AppendFormat (" at index {0}", DescriptionGenerator.GetComparisonValue (abilityData.Filter.Count, false));
            }

            if (abilityData.Conditions != null && abilityData.Conditions.Count > 0)
            {
                builder.AppendFormat (" {0},", DescriptionGenerator.GetConditions (card, abilityData.Conditions));
            }
            return builder.ToString ();
        }

        /// <summary>
        /// Maps the ability's expected selection status to a clause. Active, and any status not
        /// listed, produce no text.
        /// </summary>
        private string GetStatusText (AbilityData pAbilityData)
        {
            switch (pAbilityData.GetSelectionStatus ())
            {
                case SelectionStatus.Canceled:
                    return ", if Cancelled, ";

                case SelectionStatus.Success:
                    return ", if Successfully cast, ";

                case SelectionStatus.Error:
                    return ", if Failed, ";

                case SelectionStatus.Active:
                default:
                    return string.Empty;
            }
        }
    }
}
