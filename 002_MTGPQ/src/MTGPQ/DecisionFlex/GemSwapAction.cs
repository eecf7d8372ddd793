using MTGPQ.Controller;
using TenPN.DecisionFlex;
using UnityEngine;

namespace MTGPQ.DecisionFlex
{
	// Swaps the two gems of the chosen swap ("GemSwapOutcome"), as the AI's input
	public class GemSwapAction : Action
	{
		public override void Perform(IContext context)
		{
			GemSwapOutcome outcome = context.GetContext<GemSwapOutcome>("GemSwapOutcome");
			Vector2 a = new Vector2(outcome.GemSwap.A.X, outcome.GemSwap.A.Y);
			Vector2 b = new Vector2(outcome.GemSwap.B.X, outcome.GemSwap.B.Y);
			GameController.Instance.Dispatcher.OnSwapGems.Invoke(a, b, true);
		}
	}
}
