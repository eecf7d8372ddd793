using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The settings screen over the main menu: audio, auto-cast, graphics quality, card visual aid and the Facebook and Google Play links
/// </summary>
public class SettingsState : PresentationStateImplementation
{
	[SerializeField]
	private GenericStateEventDispatcher _eventDispatcher;
	[SerializeField]
	private LoginMenuEventDispatcher _loginMenuEventDispatcher;
	[SerializeField]
	private PresentationStateContextRepo _contextRepo;

	private const string SceneName = "scene_UI_Settings";

	public override IEnumerator<FlowExecutionStatus> Preload()
	{
		var status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();

			yield return status.SetWaitAsyncOperation(SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Additive));

			yield return status.SetBreak();
		}
	}

	public override IEnumerator<FlowExecutionStatus> Resolve()
	{
		var status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();

			var context = _contextRepo.WaitContext<SettingsContext>();
			yield return status.SetWait(context);

			yield return status.SetBreak();
		}
	}

	public override IEnumerator<FlowExecutionStatus> CheckTransition()
	{
		var status = new FlowExecutionStatus();
		var eventGates = new EventGates(_eventDispatcher);
		var loginEventGates = new EventGates(_loginMenuEventDispatcher);
		while (true)
		{
			yield return status.SetReady();
			var target = new RelativeTarget();

			switch ((GenericStateEvents)eventGates.GetFirstGateIdAndReset())
			{
				case GenericStateEvents.Back:
				case GenericStateEvents.Close:
					target.SetPath(false, Presentation.StatesGuid, "..");
					break;
			}

			if (!target.IsSet && loginEventGates.GetFirstGateIdAndReset() == (int)LoginMenuEvents.Facebook)
			{
				target.SetPath(false, Presentation.StatesGuid, "..", "FacebookPopupLoginState");
			}

			if (target.IsSet)
			{
				yield return status.SetReturn(target);
			}

			yield return status.SetRestart();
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
}
