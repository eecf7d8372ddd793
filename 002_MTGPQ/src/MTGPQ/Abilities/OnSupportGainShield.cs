using System.Text;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;


namespace MTGPQ.Abilities {
  [TriggerResolver(TriggerType.OnSupportGainShield)]
  public class OnSupportGainShield : TriggerBase {
    public OnSupportGainShield() { }

    protected override bool CheckAny(AbilityEventData pAbilityEventData, AbilityData pAbilityData) {
      // No filter means always trigger (like "Whenever CARDNAME gain shield")
      if(pAbilityData.Filter == null) {
        return true;
      }

      // Check excluded self filter.
      if(pAbilityData.Filter.ExcludeSelf && pAbilityEventData.TriggerCard == pAbilityEventData.SourceCard) {
        return false;
      }

      // For "whenever a card gain shield" triggers, we only care if the trigger source is the card that triggered.
      return CardMatchesFilter(pAbilityEventData.TriggerCard, pAbilityData.Filter, pAbilityEventData);
    }

    protected override bool CheckThis(AbilityEventData pAbilityEventData, AbilityData pAbilityData) {
      // can only apply to a single card.
      return true;
    }

    protected override string GetDescriptionThis(CardData pCard, AbilityData pAbilityData) {

      StringBuilder stringBuilder = new StringBuilder();

      stringBuilder.AppendFormat( "When {0} gain shield,", pCard.Title );

      if(pAbilityData.Conditions != null && pAbilityData.Conditions.Count > 0) {
        stringBuilder.AppendFormat( " {0},", DescriptionGenerator.GetConditions(pCard, pAbilityData.Conditions) );
      }

      return stringBuilder.ToString();
    }

    protected override string GetDescriptionAny(CardData card, AbilityData abilityData) {
      StringBuilder stringBuilder = new StringBuilder();

      FilterData filter = abilityData.Filter;

      stringBuilder.AppendFormat("Whenever {0}", DescriptionGenerator.GetSubject(filter, "card", false) );

      stringBuilder.AppendFormat( " gain shield," );

      if(abilityData.Conditions != null && abilityData.Conditions.Count > 0) {
        stringBuilder.AppendFormat( " {0},", DescriptionGenerator.GetConditions(card, abilityData.Conditions) );
      }

      return stringBuilder.ToString();
    }
  }
}
