using System.Collections.Generic;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The events: their list, and an event's chapters and nodes (SelectedEvent: the event to open, the one whose fight just
/// ended). Its scene's events take it to the pre-fight, to a node's fight, to the event's rewards, and reload it.
/// </summary>
public class EventState : PresentationStateImplementation
{
	private const string SceneName = "scene_UI_Events";

	[SerializeField]
	private PresentationStateContextRepo _contextRepo;

	[SerializeField]
	private GameEventEventDispatcher _eventDispatcher;

	[SerializeField]
	private MainMenuEventDispatcher _mainMenuEventDispatcher;

	[SerializeField]
	private GenericStateEventDispatcher _genericEventDispatcher;

	private string _selectedEvent;

	public override IEnumerator<FlowExecutionStatus> Preload()
	{
		var status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();

			yield return status.SetWaitAsyncOperation(SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Additive));

			var loadingView = FindObjectOfType<LoadingSceneController>();
			if (loadingView != null)
			{
				Destroy(loadingView.gameObject);
			}

			yield return status.SetBreak();
		}
	}

	public override IEnumerator<FlowExecutionStatus> Resolve()
	{
		var status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();

			if (!Presentation.ActiveTarget.TryGetData("SelectedEvent", out _selectedEvent))
			{
				_selectedEvent = null;
			}

			var context = _contextRepo.WaitContext<EventContext>();
			yield return status.SetWait(context);
			context.Current.SelectedEventId = _selectedEvent;
			context.Current.enabled = true;

			yield return status.SetBreak();
		}
	}

	public override IEnumerator<FlowExecutionStatus> CheckTransition()
	{
		var status = new FlowExecutionStatus();
		var eventGates = new EventGates(_eventDispatcher);
		var mainMenuEventGates = new EventGates(_mainMenuEventDispatcher);
		var genericEventGates = new EventGates(_genericEventDispatcher);
		while (true)
		{
			yield return status.SetReady();
			var target = new RelativeTarget();

			int gateId;
			if ((gateId = eventGates.GetFirstGateIdAndReset()) != -1)
			{
				switch ((GameEventEvent)gateId)
				{
					case GameEventEvent.Reload:
						target.SetPath(false, Presentation.StatesGuid, "..", "~EventState");
						break;
					case GameEventEvent.ReloadAndKeepCurrentEvent:
						target.SetPath(false, Presentation.StatesGuid, "..", "~EventState").AddData("SelectedEvent", _contextRepo.GetContext<EventContext>().SelectedEventId);
						break;
				}
			}

			if (!target.IsSet && (gateId = mainMenuEventGates.GetFirstGateIdAndReset()) != -1)
			{
				object parameter = _mainMenuEventDispatcher.Parameter;
				switch ((MainMenuEvents)gateId)
				{
					case MainMenuEvents.PreFight:
						target.SetPath(false, Presentation.StatesGuid, "PreFightState").AddData("Parameters", parameter);
						break;
					case MainMenuEvents.StartGame:
						target.SetPath(false, Presentation.StatesGuid, "..", "..", "GameSceneState");
						break;
					case MainMenuEvents.EventRewards:
						target.SetPath(false, Presentation.StatesGuid, "EventRewardState").AddData("Parameters", parameter);
						break;
					case MainMenuEvents.LowHealthPromptEvent:
						target.SetPath(false, Presentation.StatesGuid, "PotionPopupState");
						break;
				}
			}

			if (!target.IsSet && (gateId = genericEventGates.GetFirstGateIdAndReset()) != -1)
			{
				switch ((GenericStateEvents)gateId)
				{
					case GenericStateEvents.Back:
					case GenericStateEvents.OnBackClicked:
						target.SetPath(false, Presentation.StatesGuid, "..");
						break;
				}
			}

			if (target.IsSet)
			{
				yield return status.SetReturn(target);
			}
			else
			{
				yield return status.SetRestart();
			}
		}
	}

	public override IEnumerator<FlowExecutionStatus> Exit()
	{
		var status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();

			var scene = SceneManager.GetSceneByName(SceneName);
			if (scene.IsValid() && scene.isLoaded)
			{
				yield return status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(SceneName));
			}

			yield return status.SetBreak();
		}
	}

	// The tab of the events screen that shows an event's leaderboard (its page)
	public const int LEADERBOARD = (int)MTGPQ.Controller.EventTransitionController.EventTransitionGameObject.Rewards;
}
