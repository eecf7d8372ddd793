using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;


namespace MTGPQ.Abilities {
  [TriggerResolver(TriggerType.OnSurveil)]
  public class OnSurveyTrigger : TriggerBase {
    public OnSurveyTrigger() { }

    protected override bool CheckThis(AbilityEventData pAbilityEventData, AbilityData pAbilityData) {
      // can only apply to a single card.
      return true;
    }

    protected override bool CheckAny(AbilityEventData pAbilityEventData, AbilityData pAbilityData) {
      // For "whenever a card surveils" triggers, we only care if the trigger source is the card that triggered.
      if(CardMatchesFilter(pAbilityEventData.TriggerCard, pAbilityData.Filter, pAbilityEventData) == false) {
        return false;
      }

      // Check excluded self filter.
      if(pAbilityData.Filter.ExcludeSelf && pAbilityEventData.TriggerCard == pAbilityEventData.SourceCard) {
        return false;
      }

      // Trigger OK!
      return true;
    }

    protected override string GetDescriptionThis(CardData card, AbilityData abilityData) {
      return string.Empty;
    }

    protected override string GetDescriptionAny(CardData card, AbilityData abilityData) {
      return string.Empty;
    }
  }
}
