using Lorrorio.Unity.PresentationManager;
using MTGPQ.Model;
using UnityEngine;

/// <summary>
/// What the quick battle rewards' scene hands QuickBattleRewardState: once enabled, its controller shows the rewards of
/// the quick battle's event.
/// </summary>
public class QuickBattleRewardContext : PresentationStateContext
{
	[SerializeField]
	[PresentationStateContextField(ContextFields.Game)]
	private GameObject _root;

	[SerializeField]
	private QuickBattleRewardsController _controller;

	public GameObject Root
	{
		get
		{
			return _root;
		}
	}

	public override void Awake()
	{
		base.Awake();
		base.enabled = false;
	}

	private void Start()
	{
		GameEvent quickBattleEvent = ApplicationContextProxy.UserProfile.JoinedEvents.Find(ev => ev.IsQuickBattle());
		_controller.ShowRewards(quickBattleEvent);
	}
}
