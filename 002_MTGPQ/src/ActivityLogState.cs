using System.Collections.Generic;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using UnityEngine;
using UnityEngine.SceneManagement;

// The activity log, the main menu's feed (MainMenuEvents.ActivityLog, the way back from the fight and the player profile): its widgets lead to the menu's screens and to the color mastery's popups.
public class ActivityLogState : PresentationStateImplementation
{
	private const string SceneName = "scene_UI_ActivityLog";

	[SerializeField]
	private PresentationStateContextRepo _contextRepo;
	[SerializeField]
	private ActivityLogEventDispatcher _eventDispatcher;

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

			IEnumerator<ActivityLogContext> context = _contextRepo.WaitContext<ActivityLogContext>();
			yield return status.SetWait(context);
			context.Current.enabled = true;

			yield return status.SetBreak();
		}
	}

	public override IEnumerator<FlowExecutionStatus> CheckTransition()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();
		RelativeTarget relativeTarget = new RelativeTarget();
		EventGates eventGates = new EventGates(_eventDispatcher);

		while (true)
		{
			yield return status.SetReady();

			relativeTarget.Reset();

			int gateId = -1;
			if ((gateId = eventGates.FirstGateId()) != -1)
			{
				switch ((ActivityLogEvents)gateId)
				{
					case ActivityLogEvents.StoryMode:
						relativeTarget.SetPath(false, Presentation.StatesGuid, "..", "StoryModeState").AddData("Tab", 0);
						break;
					case ActivityLogEvents.QuickBattle:
						relativeTarget.SetPath(false, Presentation.StatesGuid, "..", "StoryModeState").AddData("Tab", 1);
						break;
					case ActivityLogEvents.DeckBuilding:
						relativeTarget.SetPath(false, Presentation.StatesGuid, "..", "DeckBuildingState");
						break;
					case ActivityLogEvents.UpgradeVaultFeatured:
					case ActivityLogEvents.UpgradeVaultBooster:
					case ActivityLogEvents.UpgradeVaultPlaneswalker:
						relativeTarget.SetPath(false, Presentation.StatesGuid, "..", "UpgradeVaultState");
						break;
					case ActivityLogEvents.ClaimEventReward:
					case ActivityLogEvents.ClaimEventV2Reward:
						relativeTarget.SetPath(false, Presentation.StatesGuid, "..", "EventRewardState").AddData("Parameters", _eventDispatcher.Parameter);
						break;
					case ActivityLogEvents.ColorMasteryInfoPopup:
						relativeTarget.SetPath(false, Presentation.StatesGuid, "ColorMasteryInfoPopupState");
						break;
					case ActivityLogEvents.ColorMasteryPlatinumInfoPopup:
						relativeTarget.SetPath(false, Presentation.StatesGuid, "ColorMasteryPlatinumInfoPopupState");
						break;
				}
			}

			eventGates.ResetGates();

			if (relativeTarget.IsSet)
			{
				yield return status.SetReturn(relativeTarget);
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

			ActivityLogContext context = _contextRepo.HasContext<ActivityLogContext>() ? _contextRepo.GetContext<ActivityLogContext>() : null;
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
