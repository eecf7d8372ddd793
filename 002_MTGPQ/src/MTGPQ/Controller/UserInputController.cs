using MTGPQ.View;

namespace MTGPQ.Controller
{
	// The human player's input: the player's moves come from the board and hand views through the game's dispatcher;
	// the board takes the player's touches only while this controller is enabled, on the player's turn and while nothing resolves
	public class UserInputController : InputControllerBase
	{
		protected override void Update()
		{
			SetBoardInteractable(GameController != null && GameController.GetCurrentPlayerController() == PlayerController
				&& !PlayerController.Locked && !BoardController.Locked);
		}

		public override void Disable()
		{
			base.Disable();
			SetBoardInteractable(false);
		}

		private void SetBoardInteractable(bool bInteractable)
		{
			BoardView pBoardView = BoardController != null ? BoardController.BoardView : null;
			if (pBoardView != null)
			{
				pBoardView.SetInteractable(bInteractable);
			}
		}
	}
}
