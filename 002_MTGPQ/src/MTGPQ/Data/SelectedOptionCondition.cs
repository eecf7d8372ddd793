/*
 * Turns tags on the source card into an option number and tests it with the filter's count
 * comparison: 1 for SelectOption1, 2 for SelectOption2, 0 for neither. The description names the
 * first or later option based on the count's value. It derives from StoredManaCondition but
 * overrides both Check and GetDescription, so the stored-mana total is not computed here.
 */
using System.Text;
using MTGPQ.Abilities;
using MTGPQ.Conditions;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;


namespace MTGPQ.Data
{
    [ConditionResolver(ConditionType.SelectedOption)]
    public class SelectedOptionCondition : StoredManaCondition
    {
        public SelectedOptionCondition() { }

        public override bool Check(AbilityEventData pAbilityEventData, ConditionData pConditionData)
        {
            FilterData filterData = pConditionData.Filter;
            if (filterData == null || filterData.Count == null)
            {
                return false;
            }
            int selectedOption = 0;
            Tags tags = pAbilityEventData.SourceCard.GetComponent<Tags>();
            // SelectOption1 is tested first, so a card carrying both tags reads as 1.
            if (tags.Has("SelectOption1"))
            {
                selectedOption = 1;
            }else if (tags.Has("SelectOption2"))
            {
                selectedOption = 2;
            }
            return filterData.Count.Check(selectedOption);
        }

        public override string GetDescription(CardData cardData, ConditionData conditionData)
        {
            FilterData filterData = conditionData.Filter;
            if (filterData.Count == null)
            {
                return string.Empty;
            }
            StringBuilder stringBuilder = new StringBuilder();
            string optionNum = "first";
            // Every count value other than 2, including 0 and 1, keeps the word "first".
            if (filterData.Count.Value == 2) //untrustworthy as 1 can be selected as greater than 0
            {
                optionNum = "later";
            }
            // Source types other than This and Any produce an empty description.
            switch (conditionData.SourceType)
            {
                case SourceType.This:
                    stringBuilder.AppendFormat("{0} selected the " + optionNum + " option", cardData.Title);
                    break;
                case SourceType.Any:
                    stringBuilder.AppendFormat("{0} selected the " + optionNum + " option", "the owner of the card");
                    break;
            }
            return stringBuilder.ToString();
        }
    }
}
