using System.Collections;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Effects;
using MTGPQ.Model;

namespace MTGPQ.Actions
{
	[ActionResolver(ActionType.ModifyStats)]
	public class ModifyStatsAction : ActionBase
	{
		public override IEnumerator DoResolve(AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext actionContext)
		{
			bool bBySpell = abilityEventData.SourceCard != null && abilityEventData.SourceCard.IsSpell;
			for (int i = 0; i < targetGroup.Creatures.Count; i++)
			{
				Creature pCreature = targetGroup.Creatures[i];
				int iPower = GetStatValue(actionData.Power, actionData.VariablePower, abilityEventData, actionData, pCreature.Card);
				int iToughness = GetStatValue(actionData.Toughness, actionData.VariableToughness, abilityEventData, actionData, pCreature.Card);
				CoreTask task = CoreTask.Wrap(DoModifyStats(pCreature, iPower, iToughness, abilityEventData, actionData, true, bBySpell, abilityEventData.StaticTriggger, false));
				if (task.Prime())
					yield return CoroutineHelper.Instance.StartCoroutine(task);
			}
			yield return CoroutineHelper.Instance.StartCoroutine(DealDamageAction.DoCheckDestroyedCreatures());
		}

		private static int GetStatValue(int iValue, ActionVariableCount eVariable, AbilityEventData abilityEventData, ActionData actionData, Card pTarget)
		{
			if (eVariable == ActionVariableCount.None)
				return iValue;
			int iCount = VariableCountUtilities.Count(eVariable, abilityEventData.SourceController, pTarget, actionData.VariableCountMultiplier, actionData.MultiplierType, actionData.ClampVariableData, abilityEventData.MatchResult, abilityEventData.ValidMatches, abilityEventData.SourceCard);
			return (iValue < 0) ? -iCount : iCount;
		}

		public static IEnumerator DoModifyStats(Creature pCreature, int iPower, int iToughness, AbilityEventData abilityEventData, ActionData actionData, bool bTriggerBuffed, bool bBuffedBySpell, bool bStaticTrigger, bool bStack)
		{
			if (pCreature == null || pCreature.Card == null || (iPower == 0 && iToughness == 0))
				yield break;

			EffectController pEffectController = pCreature.Card.GetEffectController();
			StatsModifier pModifier = pEffectController.GetOrAddEffect<StatsModifier>(abilityEventData.SourceController, abilityEventData.SourceCard, actionData, actionData.DurationType, actionData.NumTurnsDuration, bStaticTrigger);
			if (pModifier.NewlyCreated || (bStaticTrigger && !bStack))
			{
				pModifier.Power = iPower;
				pModifier.Toughness = iToughness;
			}
			else
			{
				pModifier.Power += iPower;
				pModifier.Toughness += iToughness;
			}

			if (!bTriggerBuffed || (iPower <= 0 && iToughness <= 0))
				yield break;

			AbilityEventData pEventData = new AbilityEventData()
			{
				TriggerCard = pCreature.Card,
				TriggerController = pCreature.Card.Controller,
				ContextCard = abilityEventData.SourceCard,
				ContextController = abilityEventData.SourceController
			};
			CoreTask task = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pEventData, TriggerType.OnCreatureIsBuffed));
			if (task.Prime())
				yield return CoroutineHelper.Instance.StartCoroutine(task);
			if (bBuffedBySpell)
			{
				task = CoreTask.Wrap(GameController.Instance.DoTriggeredAbilities(pEventData.Clone(), TriggerType.OnCreatureIsBuffedBySpell));
				if (task.Prime())
					yield return CoroutineHelper.Instance.StartCoroutine(task);
			}
		}
	}
}
