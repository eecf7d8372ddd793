/*
 * States of an AI player's turn, numbered 0 to 5 by declaration order.
 */
namespace MTGPQ.Controller
{
	/// <summary>
	/// Player Status.
	/// </summary>
	public enum AIState
	{
		Reorder,				// 0
		UseAbility,				// 1
		RetryUseVanguardAbility,// 2
		UseVanguardAbility,     // 3
		Swap,   				// 4
		ExileCardFromHand,      // 5
	}
}
