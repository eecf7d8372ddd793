/*
 * Exposes an inspector-assigned event reward controller through a read-only property.
 */
using UnityEngine;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Controller;

public class EventRewardContext : PresentationStateContext {

	[SerializeField]
	private EventRewardController _rewardController;

	public EventRewardController RewardController{ get{ return _rewardController; } }


}
