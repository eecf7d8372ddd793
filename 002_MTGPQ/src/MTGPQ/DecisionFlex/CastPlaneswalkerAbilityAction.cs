using MTGPQ.Controller;
using TenPN.DecisionFlex;

namespace MTGPQ.DecisionFlex
{
	// Uses the chosen ability of the AI's planeswalker ("AbilityIndex")
	public class CastPlaneswalkerAbilityAction : Action
	{
		public override void Perform(IContext context)
		{
			PlayerController player = context.GetContext<PlayerController>("Player");
			GameController.Instance.Dispatcher.OnCastPlaneswalkerAbility.Invoke(player.Player.Id, context.GetContext<int>("AbilityIndex"));
		}
	}
}
