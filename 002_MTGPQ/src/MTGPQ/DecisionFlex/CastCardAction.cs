using MTGPQ.Controller;
using MTGPQ.Model;
using TenPN.DecisionFlex;

namespace MTGPQ.DecisionFlex
{
	// Casts the chosen card of the AI's hand ("Card")
	public class CastCardAction : Action
	{
		public override void Perform(IContext context)
		{
			Card card = context.GetContext<Card>("Card");
			PlayerController player = context.GetContext<PlayerController>("Player");
			CardCastResolver resolver = GetComponentInParent<CardCastResolver>();
			if (resolver != null)
			{
				resolver.OnCast(card);
			}
			GameController.Instance.Dispatcher.OnCastCard.Invoke(player.Player.Id, card.Id);
		}
	}
}
