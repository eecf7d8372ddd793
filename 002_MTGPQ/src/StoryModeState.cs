using System.Collections.Generic;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The story mode: tab 0 the story (series, planes, encounters), tab 1 the quick battle. Its scene's events take it to
/// the pre-fight, to the fight (a story node played, a quick battle's opponent found), to the quick battle's rewards and
/// leaderboard; its timers reload it.
/// </summary>
public class StoryModeState : PresentationStateImplementation
{
	private const string SceneName = "scene_UI_StoryMode";

	[SerializeField]
	private PresentationStateContextRepo _contextRepo;

	[SerializeField]
	private StoryModeEventDispatcher _eventDispatcher;

	[SerializeField]
	private MainMenuEventDispatcher _mainMenuEventDispatcher;

	[SerializeField]
	private GenericStateEventDispatcher _genericEventDispatcher;

	private int _tab;
	private bool _storyNodeSelected;
	private bool _showPlaneswalker;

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

			if (!Presentation.ActiveTarget.TryGetData("Tab", out _tab))
			{
				_tab = 0;
			}

			var context = _contextRepo.WaitContext<StoryModeContext>();
			yield return status.SetWait(context);
			if (context.Current.TabView != null)
			{
				context.Current.TabView.SetSelectedTab(_tab, true);
			}
			context.Current.enabled = true;

			_storyNodeSelected = false;
			_showPlaneswalker = false;
			_eventDispatcher.OnSelectStoryNodeEvent.AddListener(OnSelectStoryNode);
			_eventDispatcher.OnShowPlaneswalkerEvent.AddListener(OnShowPlaneswalker);

			yield return status.SetBreak();
		}
	}

	private void OnSelectStoryNode()
	{
		_storyNodeSelected = true;
	}

	private void OnShowPlaneswalker()
	{
		_showPlaneswalker = true;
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

			if (_storyNodeSelected)
			{
				_storyNodeSelected = false;
				target.SetPath(false, Presentation.StatesGuid, "..", "..", "GameSceneState");
			}
			else if (_showPlaneswalker)
			{
				_showPlaneswalker = false;
				target.SetPath(false, Presentation.StatesGuid, "PreFightState").AddData("Parameters", new PreFightStateParameters());
			}

			int gateId;
			if (!target.IsSet && (gateId = eventGates.GetFirstGateIdAndReset()) != -1)
			{
				switch ((DeckEvents)gateId)
				{
					case DeckEvents.Reload:
						target.SetPath(false, Presentation.StatesGuid, "..", "~StoryModeState").AddData("Tab", _tab);
						break;
				}
			}

			if (!target.IsSet && (gateId = mainMenuEventGates.GetFirstGateIdAndReset()) != -1)
			{
				object parameter = _mainMenuEventDispatcher.Parameter;
				switch ((MainMenuEvents)gateId)
				{
					case MainMenuEvents.StoryMode:
						target.SetPath(false, Presentation.StatesGuid, "..", "~StoryModeState").AddData("Tab", 0);
						break;
					case MainMenuEvents.QuickBattle:
						target.SetPath(false, Presentation.StatesGuid, "..", "~StoryModeState").AddData("Tab", 1);
						break;
					case MainMenuEvents.PreFight:
						target.SetPath(false, Presentation.StatesGuid, "PreFightState").AddData("Parameters", parameter);
						break;
					case MainMenuEvents.StartGame:
						target.SetPath(false, Presentation.StatesGuid, "..", "..", "GameSceneState");
						break;
					case MainMenuEvents.QuickBattleRewards:
						target.SetPath(false, Presentation.StatesGuid, "QuickBattleRewardState");
						break;
					case MainMenuEvents.LowHealthPrompt:
					case MainMenuEvents.LowHealthPromptPvP:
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

			_eventDispatcher.OnSelectStoryNodeEvent.RemoveListener(OnSelectStoryNode);
			_eventDispatcher.OnShowPlaneswalkerEvent.RemoveListener(OnShowPlaneswalker);

			var scene = SceneManager.GetSceneByName(SceneName);
			if (scene.IsValid() && scene.isLoaded)
			{
				yield return status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(SceneName));
			}

			yield return status.SetBreak();
		}
	}
}
