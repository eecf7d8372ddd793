using System.Collections.Generic;
using MTGPQ.Controller;
using TenPN.DecisionFlex;

namespace MTGPQ.DecisionFlex
{
	// One context per valid swap of the board: "Player", "Opponent", "Board" and the swap's "GemSwapOutcome" (what GemSwapConsideration reads)
	public class GemSwapContextFactory : GameContextFactoryBase
	{
		public override IList<IContext> AllContexts()
		{
			PlayerContext playerContext = GetPlayerContext();
			PlayerContext opponentContext = GetOpponentContext();
			BoardController board = playerContext.PlayerController.BoardController;
			List<IContext> contextList = new List<IContext>();
			foreach (GemSwapOutcome outcome in board.GetGemSwapOutcomes())
			{
				ContextDictionary cxtDictionary = new ContextDictionary();
				playerContext.AddToContextDictionary(cxtDictionary);
				opponentContext.AddToContextDictionary(cxtDictionary);
				cxtDictionary.SetContext("Board", board);
				cxtDictionary.SetContext("GemSwapOutcome", outcome);
				contextList.Add(cxtDictionary);
			}
			return contextList;
		}
	}
}
