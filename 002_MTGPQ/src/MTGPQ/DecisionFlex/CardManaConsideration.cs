using MTGPQ.Model;
using TenPN.DecisionFlex;

namespace MTGPQ.DecisionFlex
{
	// A card of the hand ("Card") by the share of its cost already paid: the card closest to being cast leads the hand
	public class CardManaConsideration : Consideration
	{
		protected override float MakeConsideration(IContext context)
		{
			Card card = context.GetContext<Card>("Card");
			if (card == null || card.Mana == null || card.Mana.ConvertedCastingCost <= 0)
			{
				return 0f;
			}
			return 0.01f + (float)card.Mana.ConvertedCastingCostAccumulated / card.Mana.ConvertedCastingCost;
		}
	}
}
