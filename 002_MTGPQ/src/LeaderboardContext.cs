using Lorrorio.Unity.PresentationManager;
using MTGPQ.Model;
using MTGPQ.Service;
using UnityEngine;

/// <summary>
/// What the leaderboard's scene hands LeaderboardState: once enabled with the server's leaderboard, its controller shows
/// it for the quick battle's event.
/// </summary>
public class LeaderboardContext : PresentationStateContext
{
	[SerializeField]
	[PresentationStateContextField(ContextFields.Game)]
	private GameObject _root;

	[SerializeField]
	private LeaderboardController _controller;

	public GameObject Root
	{
		get
		{
			return _root;
		}
	}

	public ServiceResponseLeaderboard LeaderboardData { get; set; }

	public override void Awake()
	{
		base.Awake();
		base.enabled = false;
	}

	private void Start()
	{
		GameEvent quickBattleEvent = ApplicationContextProxy.UserProfile.JoinedEvents.Find(ev => ev.IsQuickBattle());
		_controller.ShowLeaderboard(LeaderboardData, quickBattleEvent);
	}
}
