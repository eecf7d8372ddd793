using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using MTGPQ.Service;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

// The guilds' screen (MainMenuEvents.Guilds, GuildSearch, GuildsQuickLink): the player's guild and the top guilds.
public class GuildsState : PresentationStateImplementation
{
	private const string SceneName = "scene_UI_Guilds";

	[SerializeField]
	private GenericStateEventDispatcher _eventDispatcher;
	[SerializeField]
	private PresentationStateContextRepo _contextRepo;

	public override IEnumerator<FlowExecutionStatus> Preload()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();
			SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Additive);
			yield return status.SetBreak();
		}
	}

	public override IEnumerator<FlowExecutionStatus> Resolve()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();

			IEnumerator<GuildsContext> context = _contextRepo.WaitContext<GuildsContext>();
			yield return status.SetWait(context);

			Magic.Backend.Backend.ServerPromise<ServerUserLeaderboard> leaderboard = ApplicationContextProxy.Backend.GetGuildGlobalLeaderboard();
			leaderboard.AddFulfilled((ServerUserLeaderboard payload) =>
			{
				GuildsContext.TopGuilds = payload.Top;
			});

			context.Current.Controller.GetPlayerGuildData();

			yield return status.SetBreak();
		}
	}

	public override IEnumerator<FlowExecutionStatus> CheckTransition()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();
		EventGates eventGates = new EventGates(_eventDispatcher);
		while (true)
		{
			yield return status.SetReady();
			int gateId = eventGates.GetFirstGateIdAndReset();
			if (gateId != -1)
			{
				RelativeTarget target = new RelativeTarget();
				switch ((GenericStateEvents)gateId)
				{
					case GenericStateEvents.Back:
						target.SetPath(false, Presentation.StatesGuid, "..");
						yield return status.SetReturn(target);
						yield return status.SetBreak();
						break;
				}
			}
			yield return status.SetRestart();
		}
	}

	public override IEnumerator<FlowExecutionStatus> Exit()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();

			GuildsContext context = _contextRepo.HasContext<GuildsContext>() ? _contextRepo.GetContext<GuildsContext>() : null;
			if (context != null)
			{
				DestroyImmediate(context.Root);
			}

			Scene scene = SceneManager.GetSceneByName(SceneName);
			if (scene.IsValid() && scene.isLoaded)
			{
				yield return status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(SceneName));
			}

			yield return status.SetBreak();
		}
	}
}
