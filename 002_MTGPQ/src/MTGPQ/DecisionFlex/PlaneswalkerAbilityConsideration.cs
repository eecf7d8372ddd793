using MTGPQ.Data;
using TenPN.DecisionFlex;

namespace MTGPQ.DecisionFlex
{
	// An ability of the AI's planeswalker that its loyalty pays ("Ability"): the dearest, the strongest
	public class PlaneswalkerAbilityConsideration : Consideration
	{
		protected override float MakeConsideration(IContext context)
		{
			PlaneswalkerAbilityData ability = context.GetContext<PlaneswalkerAbilityData>("Ability");
			return ability != null ? 1f + ability.Cost : 0f;
		}
	}
}
