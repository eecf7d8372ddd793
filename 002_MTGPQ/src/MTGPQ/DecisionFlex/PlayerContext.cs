using MTGPQ.Controller;
using TenPN.DecisionFlex;

namespace MTGPQ.DecisionFlex
{
	// A player in a context: under its name the PlayerController, under "<name>.IsFriendly" whether it is the deciding AI's side
	public class PlayerContext
	{
		private string _name;
		private bool _isFriendly;

		public PlayerContext(string sName, PlayerController pPlayerController, bool bIsFriendly)
		{
			_name = sName;
			PlayerController = pPlayerController;
			_isFriendly = bIsFriendly;
		}

		public PlayerController PlayerController { get; private set; }

		public void AddToContextDictionary(ContextDictionary pDictionary)
		{
			pDictionary.SetContext(_name, PlayerController);
			pDictionary.SetContext(_name + ".IsFriendly", _isFriendly);
		}
	}
}
