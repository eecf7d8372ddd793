using MTGPQ.Controller;
using MTGPQ.Model;
using TenPN.DecisionFlex;

namespace MTGPQ.DecisionFlex
{
	// Moves the chosen card of the AI's hand ("Card") to the slot given, the first by default
	public class SwapCardSlotAction : Action
	{
		public int Slot;

		public override void Perform(IContext context)
		{
			Card card = context.GetContext<Card>("Card");
			PlayerController player = context.GetContext<PlayerController>("Player");
			if (player.Player.Hand.GetCards().IndexOf(card) != Slot)
			{
				GameController.Instance.Dispatcher.OnSwapCardSlots.Invoke(player.Player.Id, card.Id, Slot);
			}
		}
	}
}
