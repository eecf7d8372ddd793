using System.Collections.Generic;
using MTGPQ.Data;
using MTGPQ.Events;
using UnityEngine;

/// <summary>
/// The controller of the reward screen: the rewards to show, which the screens granting them fill before they open it
/// </summary>
public class RewardController : MonoBehaviour
{
	public static List<RewardData> CurrentRewards { get; set; } = new List<RewardData>();

	public RewardEventDispatcher Dispatcher { get; set; }

	// The reward screen's view
	public MTGPQ.View.UGUIRewardView ObjectiveView { get; set; }
}
