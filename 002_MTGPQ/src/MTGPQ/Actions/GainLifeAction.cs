using System.Collections;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;

namespace MTGPQ.Actions
{
	[ActionResolver(ActionType.GainLife)]
	public class GainLifeAction : ActionBase
	{
		public override IEnumerator DoResolve(AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext actionContext)
		{
			int iAmount = AbilityUtils.GetCountValue(abilityEventData, actionData);
			if (iAmount <= 0)
				yield break;

			for (int i = 0; i < targetGroup.Players.Count; i++)
			{
				PlayerController pPlayer = targetGroup.Players[i];
				pPlayer.Heal(iAmount);

				AbilityEventData pEventData = new AbilityEventData()
				{
					TriggerController = pPlayer,
					ContextController = abilityEventData.SourceController,
					ContextCard = abilityEventData.SourceCard
				};
				CoreTask task = CoreTask.Wrap(GameController.DoTriggeredAbilities(pEventData, TriggerType.OnGainLife));
				if (task.Prime())
					yield return CoroutineHelper.Instance.StartCoroutine(task);
			}
		}
	}
}
