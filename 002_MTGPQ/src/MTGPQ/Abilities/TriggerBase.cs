using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Conditions;
using MTGPQ.Controller;
namespace MTGPQ.Abilities
{
	public abstract class TriggerBase
	{
		protected const string kLogicErrorString = "LOGIC_ERROR";

		protected GameController gameController { get { return GameController.Instance; } }

		// The trigger fires when its event matches and the ability's conditions hold
		public bool Check(AbilityEventData abilityEventData, AbilityData abilityData)
		{
			bool bTriggered = abilityData.SourceType == SourceType.This ? CheckThis(abilityEventData, abilityData) : CheckAny(abilityEventData, abilityData);
			return bTriggered && ConditionRunner.Check(abilityEventData, abilityData.Conditions, abilityData.HasOptionalConditions);
		}

		public string GetDescription(CardData card, AbilityData abilityData)
		{
			if (abilityData.SourceType == SourceType.This)
				return GetDescriptionThis(card, abilityData);
			return GetDescriptionAny(card, abilityData);
		}

		public virtual string GetTriggerSubject(CardData card, AbilityData abilityData)
		{
			return (abilityData.SourceType == SourceType.This) ? card.Title : "that card";
		}

		public virtual string GetContextSubject(CardData card, AbilityData abilityData)
		{
			return "that card";
		}

		protected abstract bool CheckThis(AbilityEventData abilityEventData, AbilityData abilityData);
		protected abstract bool CheckAny(AbilityEventData abilityEventData, AbilityData abilityData);
		protected abstract string GetDescriptionThis(CardData card, AbilityData abilityData);
		protected abstract string GetDescriptionAny(CardData card, AbilityData abilityData);

		protected bool CardMatchesFilter(Card card, FilterData filter, AbilityEventData abilityEventData)
		{
			if (filter == null)
				return true;
			if (card == null)
				return false;
			if (!card.SatisfiesFilter(filter.CardId) || !card.SatisfiesFilterIgnoreCardID(filter.IgnoreCardId))
				return false;
			PlayerController pSourceController = (abilityEventData != null) ? abilityEventData.SourceController : null;
			return AbilityUtils.CheckCard(card, filter, pSourceController, abilityEventData);
		}

		protected bool ControllerMatchesFilter(PlayerController triggerController, PlayerController sourceController, FilterData filter)
		{
			if (filter == null)
				return true;
			switch (filter.ControlType)
			{
				case ControlType.Control:
					return triggerController == sourceController;
				case ControlType.DontControl:
					return triggerController != sourceController;
			}
			return true;
		}
	}
}
