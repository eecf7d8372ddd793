using System.Collections;
using Lorrorio.Core;
using MTGPQ.Abilities;
using MTGPQ.Controller;
using MTGPQ.Data;

namespace MTGPQ.Actions
{
	[ActionResolver(ActionType.DrawCard)]
	public class DrawCardAction : ActionBase
	{
		public override IEnumerator DoResolve(AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext actionContext)
		{
			int iCount = AbilityUtils.GetCountValue(abilityEventData, actionData);
			for (int i = 0; i < targetGroup.Players.Count; i++)
			{
				PlayerController pPlayer = targetGroup.Players[i];
				for (int j = 0; j < iCount; j++)
				{
					CoreTask task = CoreTask.Wrap(pPlayer.CardController.DoDrawCard(null, true, abilityEventData));
					if (task.Prime())
						yield return CoroutineHelper.Instance.StartCoroutine(task);
				}
			}
		}
	}
}
