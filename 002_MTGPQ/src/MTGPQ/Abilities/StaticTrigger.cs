/*
 * Resolves static abilities, registered for TriggerType.Static through the attribute: a static
 * ability checked against its own card always passes, while the any-card path logs an error and
 * fails. Descriptions start with "while this card is in play," and append the generated conditions
 * text, ending in a comma, when any exist.
 */
using System.Text;
using MTGPQ.Data;
using MTGPQ.Model;
using UnityEngine;


namespace MTGPQ.Abilities {
  [TriggerResolver(TriggerType.Static)]
  public class StaticTrigger : TriggerBase {
    public StaticTrigger() { }

    protected override bool CheckThis(AbilityEventData abilityEventData, AbilityData abilityData) {
      return true;
    }

    protected override bool CheckAny(AbilityEventData abilityEventData, AbilityData abilityData) {
      Debug.LogError("[StaticTrigger] 'SourceType.Any' (i.e. Cards in play) should never resolve other static abilites!");
      return false;
    }

    protected override string GetDescriptionThis(CardData card, AbilityData abilityData) {
      StringBuilder stringBuilder = new StringBuilder();

      stringBuilder.Append( "while this card is in play," );

      // Null or empty conditions add nothing, so the text ends at the first comma.
      if(abilityData.Conditions != null && abilityData.Conditions.Count > 0) {
        stringBuilder.AppendFormat( " {0},", DescriptionGenerator.GetConditions(card, abilityData.Conditions) );
      }

      return stringBuilder.ToString();
    }

    protected override string GetDescriptionAny(CardData card, AbilityData abilityData) {
      /// Should never happen.
      return kLogicErrorString;
    }
  }
}
