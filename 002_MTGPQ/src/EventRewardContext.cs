using UnityEngine;
using Lorrorio.Unity.PresentationManager;
using PRIDEREN.Controller;

public class EventRewardContext : PresentationStateContext {

	[SerializeField]
	private EventRewardController _rewardController;

	public EventRewardController RewardController{ get{ return _rewardController; } }


}
