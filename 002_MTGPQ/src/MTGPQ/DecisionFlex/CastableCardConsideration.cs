using MTGPQ.Model;
using TenPN.DecisionFlex;

namespace MTGPQ.DecisionFlex
{
	// A card of the hand ("Card") whose cost is paid and that can be cast now, not yet tried this turn: the dearest first
	public class CastableCardConsideration : Consideration
	{
		protected override float MakeConsideration(IContext context)
		{
			Card card = context.GetContext<Card>("Card");
			if (card == null || card.Castable == null || !card.Castable.IsCastable)
			{
				return 0f;
			}
			CardCastResolver resolver = GetComponentInParent<CardCastResolver>();
			if (resolver != null && resolver.WasCast(card))
			{
				return 0f;
			}
			return 1f + card.Mana.ConvertedCastingCost;
		}
	}
}
