/*
 * Shows the level-up screen as a presentation state. Preload adds the scene_UI_LevelUp scene
 * additively, and Resolve waits for a LevelUpContext from the context repo and enables it.
 * CheckTransition polls progression events until the user finishes the view, then returns to the
 * parent path. Exit destroys the context root and unloads the scene, using the same SceneName
 * constant that Preload loaded.
 */
using Lorrorio.Localization;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Data;
using MTGPQ.Events;
using Solmevio.Trigger;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelUpState : PresentationStateImplementation
{
	private const string SceneName = "scene_UI_LevelUp";
	[SerializeField]
	private PresentationStateContextRepo _contextRepo;
	[SerializeField]
	private ProgressionEventDispatcher _eventDispatcher;

	public override IEnumerator<FlowExecutionStatus> Preload()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();

			yield return status.SetWaitAsyncOperation(SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Additive));

			yield return status.SetBreak();
		}
	}
	public override IEnumerator<FlowExecutionStatus> Resolve()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();
			
			// WaitContext is waited on until it produces the context, and Current is read only
			// after that wait returns.
			IEnumerator<LevelUpContext> getContext = _contextRepo.WaitContext<LevelUpContext>();
			yield return status.SetWait(getContext);
			getContext.Current.enabled = true;

			yield return status.SetBreak();
		}
	}
	public override IEnumerator<FlowExecutionStatus> CheckTransition()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();
		RelativeTarget target = new RelativeTarget();
		EventGates eventGates = new EventGates(_eventDispatcher);
		while (true)
		{
			yield return status.SetReady();

			target.Reset();

			int evt = -1;
			// FirstGateId gives -1 when no gate is set. Only UserFinishedView sets the target, so
			// any other event falls through without a transition.
			if ((evt = eventGates.FirstGateId()) != -1)
			{
				switch ((ProgressionEvents)evt)
				{
				case ProgressionEvents.UserFinishedView:
					target.SetPath(false, Presentation.StatesGuid, "..");
					break;
				}
				if (target.IsSet)
					yield return status.SetReturn(target);
			}
			// Gates are cleared on every pass, whether or not an event was handled, before the
			// poll restarts.
			eventGates.ResetGates();

			yield return status.SetRestart();
		}
	}
	public override IEnumerator<FlowExecutionStatus> Exit()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();

			LevelUpContext context = _contextRepo.GetContext<LevelUpContext>();
			DestroyImmediate(context.Root);

			Scene scene = SceneManager.GetSceneByName(SceneName);
			if (scene.IsValid() && scene.isLoaded)
				yield return status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(SceneName));

			yield return status.SetBreak();
		}
	}
}
