/*
 * Shows the rate-me screen from a scene loaded additively over the main menu, and hides the main
 * menu's top bar while it is open. Resolve stores whether the top bar was visible in _showTopBar.
 * Exit unloads the scene and shows the top bar again only in that case. A Back event returns the
 * flow to the parent state.
 */
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RateMeState : PresentationStateImplementation {

	[SerializeField]
    private GenericStateEventDispatcher _eventDispatcher;
	[SerializeField]
	private PresentationStateContextRepo _contextRepo;

	/// <summary>
	/// Written by Resolve and read by Exit; it keeps its previous value when no MainMenuContext
	/// exists at resolve time.
	/// </summary>
	private bool _showTopBar;

	private const string SceneName = "scene_UI_RateMe";

	public override IEnumerator<FlowExecutionStatus> Preload() {
        var status = new FlowExecutionStatus();
        while (true) {
            yield return status.SetReady();

			yield return status.SetWaitAsyncOperation(SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Additive));

			// Any loading-screen controller present once the scene has loaded is destroyed with
			// its GameObject; if none is found, nothing happens.
			var loadingView = FindObjectOfType<LoadingSceneController>();
			if (loadingView != null) {
				Destroy(loadingView.gameObject);
			}

            yield return status.SetBreak();
        }
    }

	public override IEnumerator<FlowExecutionStatus> Resolve() {
		var status = new FlowExecutionStatus();
		while (true) {
			yield return status.SetReady();
			// The main menu context is optional; without it the top bar is left untouched and
			// _showTopBar is not updated.
			var mainMenuContext = _contextRepo.HasContext<MainMenuContext>() ? _contextRepo.GetContext<MainMenuContext>() : null;
			if (mainMenuContext != null)
			{
				_showTopBar = mainMenuContext.TopBarVisible;
				mainMenuContext.HideTopBarWithTween();
			}
			yield return status.SetBreak();
		}
	}

	public override IEnumerator<FlowExecutionStatus> CheckTransition() {
		var status = new FlowExecutionStatus();
		var eventGates = new EventGates(_eventDispatcher);
		while (true) {
			yield return status.SetReady();
			// -1 means no gate is open; any other id is cast to GenericStateEvents, and only Back
			// leads anywhere, to the parent state through the ".." path.
			var gateId = eventGates.GetFirstGateIdAndReset();
			if (gateId != -1) {
				var target = new RelativeTarget();
				switch ((GenericStateEvents)gateId) {
					case GenericStateEvents.Back:
						target.SetPath(false, Presentation.StatesGuid, "..");
						yield return status.SetReturn(target);
						yield return status.SetBreak();
						break;
				}
			}
			// Without a handled event the check restarts and polls the gates again.
			yield return status.SetRestart();
		}
	}

	public override IEnumerator<FlowExecutionStatus> Exit() {
		var status = new FlowExecutionStatus();
		while (true) {
			yield return status.SetReady();
			var scene = SceneManager.GetSceneByName(SceneName);
			// Unloading is skipped when the scene was never loaded or is already gone.
			if ( scene.IsValid() && scene.isLoaded ) {
				yield return status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(SceneName));
			}

			var mainMenuContext = _contextRepo.HasContext<MainMenuContext>() ? _contextRepo.GetContext<MainMenuContext>() : null;
			// The top bar comes back only if it was visible when Resolve hid it.
			if (mainMenuContext != null && _showTopBar) {
				mainMenuContext.ShowTopBarWithTween();
				
			}

			yield return status.SetBreak();
		}
	}
}
