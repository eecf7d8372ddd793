/*
 * Shows the reward screen from an additively loaded scene and drives it through a RewardContext.
 * Resolve yields until the context can be supplied, passes it the optional NoBackground flag from
 * the active target and enables it. A Cancel event sends the flow back to the parent state. Exit
 * destroys the context's root object before it unloads the scene.
 */
using Lorrorio.GST;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using MTGPQ.Model;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RewardState : PresentationStateImplementation {

	#region Fields

	private const string SceneName = "scene_UI_Reward";

	[SerializeField]
	private PresentationStateContextRepo _contextRepo;

	[SerializeField]
	private RewardEventDispatcher _eventDispatcher;

	#endregion

	#region Methods

	public override IEnumerator<FlowExecutionStatus> Preload() {
        var status = new FlowExecutionStatus();
        while (true) {
            yield return status.SetReady();
			yield return status.SetWaitAsyncOperation(SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Additive));
            yield return status.SetBreak();
        }
    }

	public override IEnumerator<FlowExecutionStatus> Resolve() {
		var status = new FlowExecutionStatus();
		while (true) {
			yield return status.SetReady();
			// WaitContext is yielded on, so Resolve does not continue until the repo supplies the
			// RewardContext.
			var context = _contextRepo.WaitContext<RewardContext>();
			yield return status.SetWait(context);
			// NoBackground is true only when the active target carries a NoBackground entry set to
			// true; a missing entry gives false.
			context.Current.NoBackground = Presentation.ActiveTarget.HasData("NoBackground") && Presentation.ActiveTarget.GetData<bool>("NoBackground");
			context.Current.enabled = true;
			yield return status.SetBreak();
		}
	}

	public override IEnumerator<FlowExecutionStatus> CheckTransition() {
		var status = new FlowExecutionStatus();
		var relativeTarget = new RelativeTarget();
		var eventGates = new EventGates(_eventDispatcher);
		while (true) {
			yield return status.SetReady();
			// The target is cleared on every pass, so IsSet reflects only the event handled in
			// this pass.
			relativeTarget.Reset();

			int gateId = -1;
			// Only Cancel sets a target and resets the gates; any other gate id leaves the target
			// unset, so no return happens and the check restarts.
			if ((gateId = eventGates.FirstGateId()) != -1) {
				switch ((RewardEvent)gateId) {
				case RewardEvent.Cancel:
					relativeTarget.SetPath(false, Presentation.StatesGuid, "..");
					eventGates.ResetGates();
					break;
				}
				// Return to the previous state if set
				if (relativeTarget.IsSet) {
					yield return status.SetReturn(relativeTarget);
				}
			}

			yield return status.SetRestart();
		}
	}

	public override IEnumerator<FlowExecutionStatus> Exit() {
		var status = new FlowExecutionStatus();
		while (true) {
			yield return status.SetReady();

			var context = _contextRepo.GetContext<RewardContext>();
			// The context's Root object is destroyed immediately, before the scene unload begins.
			DestroyImmediate(context.Root);

			var scene = SceneManager.GetSceneByName(SceneName);
			// Unloading is skipped when the scene was never loaded or is already gone.
			if ( scene.IsValid() && scene.isLoaded ) {
				yield return status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(SceneName));
			}

			yield return status.SetBreak();
		}
	}

	#endregion
}
