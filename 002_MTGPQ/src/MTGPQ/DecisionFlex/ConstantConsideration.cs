using TenPN.DecisionFlex;

namespace MTGPQ.DecisionFlex
{
	// The same weight in every context: a choice's base weight, or the fallback that makes any context acceptable
	public class ConstantConsideration : Consideration
	{
		public float Value = 1f;

		protected override float MakeConsideration(IContext context)
		{
			return Value;
		}
	}
}
