/*
 * Resolves custom-ability triggers. CheckAny accepts an event only if its custom ability name
 * matches the ability's, the trigger card and controllers pass the filter, and ExcludeSelf does
 * not rule out the source card. CheckThis compares only the names.
 */
using MTGPQ.Abilities;
using MTGPQ.Data;
using UnityEngine;

[TriggerResolver(TriggerType.OnCustomAbility)]
public class OnCustomAbilityTrigger
	: TriggerBase
{
	public OnCustomAbilityTrigger()
		: base()
	{
	}

	protected override bool CheckAny(AbilityEventData pAbilityEventData, AbilityData pAbilityData)
	{
		if (pAbilityData.CustomAbilityName != pAbilityEventData.CustomAbilityName)
		{
			return false;
		}

		// A null trigger card skips the card filter rather than failing it.
		if (pAbilityEventData.TriggerCard != null && !CardMatchesFilter(pAbilityEventData.TriggerCard, pAbilityData.Filter, pAbilityEventData))
		{
			return false;
		}

		if (!ControllerMatchesFilter(pAbilityEventData.TriggerController, pAbilityEventData.SourceController, pAbilityData.Filter))
		{
			return false;
		}

		// Filter may be null here, so it is checked before ExcludeSelf is read.
		if (pAbilityData.Filter != null && pAbilityData.Filter.ExcludeSelf == true && pAbilityEventData.TriggerCard == pAbilityEventData.SourceCard)
		{
			return false;
		}

		return true;
	}

	protected override bool CheckThis(AbilityEventData pAbilityEventData, AbilityData pAbilityData)
	{
		return (pAbilityData.CustomAbilityName == pAbilityEventData.CustomAbilityName);
	}

	/// <summary>
	/// Both description methods return empty text for this trigger.
	/// </summary>
	protected override string GetDescriptionAny(CardData card, AbilityData abilityData)
	{
		return string.Empty;
	}

	protected override string GetDescriptionThis(CardData card, AbilityData abilityData)
	{
		return string.Empty;
	}
}
