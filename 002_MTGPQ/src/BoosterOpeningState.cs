/*
 * Shows the booster opening screen as a flow state backed by a Unity scene loaded additively.
 * Preload loads the scene. Resolve waits for the scene's BoosterOpeningContext, passes the active
 * target's Parameters to its controller and enables the context, hiding the main menu top bar
 * while remembering whether it was visible. CheckTransition polls the event gates and returns to
 * the parent state when Close fires. Exit unloads the scene, shows the top bar again if it had
 * been visible, and invokes the dispatcher's OnClose.
 */
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Events;
using UnityEngine;
using UnityEngine.SceneManagement;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using Solmevio.Trigger;

public class BoosterOpeningState : PresentationStateImplementation
{
	/// <summary>
	/// Gate ids from EventGates are cast to this enum, so Close corresponds to gate id 0.
	/// </summary>
	public enum BoosterOpeningEvents
	{
		Close
	}

	private const string StateName = "BoosterOpening";
    private const string SceneName = "scene_UI_BoosterOpening";
	
	[SerializeField]
	PresentationStateContextRepo _contextRepo;

	[SerializeField]
	private BoosterOpeningEventDispatcher _eventDispatcher;
	
	/// <summary>
	/// Built in Awake from the serialized dispatcher, so the dispatcher must be assigned in the
	/// inspector before the object awakes.
	/// </summary>
	EventGates _eventGates;

	BoosterOpeningController _controller;

	/// <summary>
	/// Captured in Resolve before the top bar is hidden; Exit reads it to decide whether to show
	/// the bar again.
	/// </summary>
	bool _showTopBar;
	
	void Awake()
	{
		_eventGates = new EventGates(_eventDispatcher);
	}

	public override IEnumerator<FlowExecutionStatus> Preload()
	{
		var status = new FlowExecutionStatus();

		while (true) {
			yield return status.SetReady();

			// Additive mode keeps the already loaded scenes; Exit later unloads this one by name.
			yield return status.SetWaitAsyncOperation(SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Additive));

			yield return status.SetBreak();
		}
	}

	public override IEnumerator<FlowExecutionStatus> Resolve()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();
        while(true)
        {
            yield return status.SetReady();

			// Waits until the loaded scene makes its BoosterOpeningContext available in the repo;
			// a null result skips all setup.
			var context = _contextRepo.WaitContext<BoosterOpeningContext>();
			yield return status.SetWait(context);
			
			if (context.Current != null) {
				_controller = context.Current.Controller;

				// Feed the controller with some parameters.
				BoosterOpeningParameters prms;

				// Top-bar handling and controller setup happen only when the target carries
				// Parameters, but the context is enabled either way.
				if (Presentation.ActiveTarget.TryGetData("Parameters", out prms)) {
					MainMenuContext ctxMainMenu;

				if (_contextRepo.TryGetContext<MainMenuContext>(out ctxMainMenu)) {
						_showTopBar = ctxMainMenu.TopBarVisible;
						ctxMainMenu.HideTopBarWithTween();
					} else {
						_showTopBar = false;
					}
				
					_controller.Setup(prms);
				}
			
				context.Current.enabled = true;
			}

            yield return status.SetBreak();
        }
	}

	public override IEnumerator<FlowExecutionStatus> CheckTransition()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();
		var target = new RelativeTarget();
		
		while (true) {
			yield return status.SetReady();
			
			// A value of -1 means no gate fired since the last check.
			var pressedEvt = _eventGates.GetFirstGateIdAndReset();
			if(pressedEvt != -1)
			{
				switch ((BoosterOpeningEvents)pressedEvt)
				{
					case BoosterOpeningEvents.Close:
					target.SetPath(false, Presentation.StatesGuid, "..");
					break;
				}
				
				if (target.IsSet) {
					yield return status.SetReturn(target);
					// A fresh target replaces the returned one, so a later pass starts unset.
					target = new RelativeTarget();
				}
			}

			// SetRestart rather than SetBreak is yielded each pass, so polling continues.
			yield return status.SetRestart();
		}
	}

	public override IEnumerator<FlowExecutionStatus> Exit()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();
		while (true) {
			yield return status.SetReady();

			var scene = SceneManager.GetSceneByName(SceneName);

			// Unloading is skipped when the scene is not valid or not loaded, for example when
			// Preload never ran.
			if(scene.IsValid() && scene.isLoaded) {
				yield return status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(SceneName));
			}

			MainMenuContext ctxMainMenu;

			if (_contextRepo.TryGetContext<MainMenuContext>(out ctxMainMenu) && _showTopBar) {
				ctxMainMenu.ShowTopBarWithTween();
			}

			_eventDispatcher.OnClose.Invoke();

			yield return status.SetBreak();
		}
	}
}
