using MTGPQ.Controller;
using TenPN.DecisionFlex;

namespace MTGPQ.DecisionFlex
{
	// The contexts of an AI decision, seen from the AI's player: the one set, else the player whose object holds the resolver, else the current player
	public abstract class GameContextFactoryBase : ContextFactory
	{
		public PlayerController Controller { get; set; }

		protected PlayerController GetController()
		{
			if (Controller != null)
			{
				return Controller;
			}
			PlayerController pController = GetComponentInParent<PlayerController>();
			return pController != null ? pController : GameController.Instance.GetCurrentPlayerController();
		}

		protected PlayerContext GetPlayerContext()
		{
			return new PlayerContext("Player", GetController(), true);
		}

		protected PlayerContext GetOpponentContext()
		{
			PlayerController pController = GetController();
			return new PlayerContext("Opponent", GameController.Instance.GetNextPlayerController(pController), false);
		}
	}
}
