using System.Collections;
using System.Collections.Generic;
using MTGPQ.Abilities;
using MTGPQ.Data;
using MTGPQ.Model;

namespace MTGPQ.Actions
{
	[ActionResolver(ActionType.GainSupportShield)]
	public class GainSupportShieldAction : ActionBase
	{
		public override IEnumerator DoResolve(AbilityEventData abilityEventData, ActionData actionData, TargetGroup targetGroup, ActionContext actionContext)
		{
			return DoGainSupportShield(targetGroup.Supports, AbilityUtils.GetCountValue(abilityEventData, actionData), abilityEventData);
		}

		public static IEnumerator DoGainSupportShield(List<Support> lSupports, int iAmount, AbilityEventData abilityEventData)
		{
			if (iAmount <= 0)
				yield break;
			for (int i = 0; i < lSupports.Count; i++)
			{
				if (lSupports[i] != null)
					lSupports[i].Stats.AddSupportShield(iAmount);
			}
		}
	}
}
