using MTGPQ.Controller;
using MTGPQ.Data;
using MTGPQ.Model;
using MTGPQ.Selectors;
using TenPN.DecisionFlex;

namespace MTGPQ.DecisionFlex
{
	// Adds the chosen target (a "Card", or a "Planeswalker") to the selection that the choosing player's selector is answering
	public class SelectTargetAction : Action
	{
		public override void Perform(IContext context)
		{
			PlayerController chooser = context.GetContext<PlayerController>("sourcePlayer") ?? context.GetContext<PlayerController>("Player");
			SelectionRequest request = chooser.Selector.CurrentRequest;
			if (request == null)
			{
				return;
			}
			if (context.GetContext<bool>("IsPlaneswalker"))
			{
				request.Players.Add(context.GetContext<PlayerController>("Planeswalker"));
				return;
			}
			Card card = context.GetContext<Card>("Card");
			Creature creature = card.GetComponent<Creature>();
			Support support = card.GetComponent<Support>();
			if (card.Location == LocationType.Battlefield && creature != null)
			{
				request.Creatures.Add(creature);
			}
			else if (card.Location == LocationType.Battlefield && support != null)
			{
				request.Supports.Add(support);
			}
			else
			{
				request.Cards.Add(card);
			}
		}
	}
}
