using MTGPQ.Data;
using MTGPQ.Model;
using TenPN.DecisionFlex;

namespace MTGPQ.DecisionFlex
{
	// A target of an action (contexts of a TargetContextFactory): a friendly action takes the AI's own side, a hostile one the opponent's,
	// a neutral one either; among them the strongest creature (or, to reclaim, the dearest card), a planeswalker next.
	// A card that already has the evergreen an action would give is no target for it.
	public class TargetConsideration : Consideration
	{
		public ActionConsiderationType Preference = ActionConsiderationType.Neutral;
		public bool PreferCost;

		protected override float MakeConsideration(IContext context)
		{
			bool bPlaneswalker = context.HasContext<bool>("IsPlaneswalker") && context.GetContext<bool>("IsPlaneswalker");
			string sKey = bPlaneswalker ? "Planeswalker" : "Card";
			bool bFriendly = context.HasContext<bool>(sKey + ".IsFriendly") && context.GetContext<bool>(sKey + ".IsFriendly");
			if ((Preference == ActionConsiderationType.Friendly && !bFriendly) || (Preference == ActionConsiderationType.Hostile && bFriendly))
			{
				return 0f;
			}
			if (bPlaneswalker)
			{
				return 1f;
			}

			Card card = context.GetContext<Card>("Card");
			ActionData action = context.HasContext<ActionData>("Action") ? context.GetContext<ActionData>("Action") : null;
			if (action != null && action.ActionType == ActionType.GainEvergreen && context.HasContext<bool>("Card.HasEvergreen") && context.GetContext<bool>("Card.HasEvergreen"))
			{
				return 0f;
			}
			if (PreferCost)
			{
				return 1f + (card.Mana != null ? card.Mana.ConvertedCastingCost : 0);
			}
			Creature creature = card.GetComponent<Creature>();
			return creature != null && card.Location == LocationType.Battlefield ? 1f + System.Math.Max(0, creature.CurrentPower) : 1f;
		}
	}
}
