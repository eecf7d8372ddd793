using MTGPQ.Model;
using TenPN.DecisionFlex;

namespace MTGPQ.DecisionFlex
{
	// Uses the chosen ability of a vanguard ("VanguardAbilityContextKey"): its key "VanguardShieldModify<n>" names the ability's index
	public class UseVanguardAbilityAction : Action
	{
		private const string kShieldKey = "VanguardShieldModify";

		public override void Perform(IContext context)
		{
			VanguardAbilityContext ability = context.GetContext<VanguardAbilityContext>("VanguardAbilityContextKey");
			Card vanguard = ability.Vanguard;
			int iIndex = int.Parse(ability.AbilityNameKey.Substring(kShieldKey.Length));
			vanguard.Controller.CardController.DoActivateCardAbility(vanguard, iIndex);
		}
	}
}
