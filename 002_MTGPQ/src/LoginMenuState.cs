/*
 * Runs the login menu. Preload clears pending menu events and adds the scene_UI_Login scene.
 * Resolve polls menu events and starts a guest login, a Facebook login or an exit confirmation.
 * Exit destroys the menu root and unloads the scene. Once a login sub-presentation completes,
 * Resolve breaks and CheckTransition returns to the parent path.
 */
using Lorrorio.Localization;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using MTGPQ.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoginMenuState : PresentationStateImplementation
{
	private const String SceneName = "scene_UI_Login";
	[SerializeField]
	private PresentationStateContextRepo _contextRepo;
	[SerializeField]
	private LoginMenuEventDispatcher _eventDispatcher;

	[SerializeField]
	private PresentationHostComponent _facebookLoginPresentation;
	[SerializeField]
	private PresentationHostComponent _guestLoginPresentation;
	[SerializeField]
	private PresentationHostComponent _genericPopupPresentation;

	/// <summary>
	/// Shared by Preload and Resolve, and created once in Awake over _eventDispatcher.
	/// </summary>
	private EventGates _eventGates;

	private void Awake()
	{
		_eventGates = new EventGates(_eventDispatcher);
	}
	public override IEnumerator<FlowExecutionStatus> Preload()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();

			// Clearing the gates before the scene loads drops events left over from an earlier
			// visit to the menu.
			_eventGates.ResetGates();

			yield return status.SetWaitAsyncOperation(SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Additive));

			yield return status.SetBreak();
		}
	}
	public override IEnumerator<FlowExecutionStatus> Resolve()
	{
		// This runs before the loop, so the boot loading screen is stopped only when this
		// enumerator first starts, and only if a BootLoadingController exists.
		BootLoadingController bootLoading = GameObject.FindObjectOfType<BootLoadingController>();
		if(bootLoading != null)
		{
			bootLoading.StopLoading();
		}

		FlowExecutionStatus status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();

			// Reads the first pending event id, or -1 if there is none.
			int evt = _eventGates.GetFirstGateIdAndReset();

			IEnumerator runSub = null;
			if (evt != -1)
				switch ((LoginMenuEvents)evt)
				{
				
				case LoginMenuEvents.Guest:
					runSub = RunSubPresentation.Create(_guestLoginPresentation).Run("GuestLoginState");
					break;
				case LoginMenuEvents.Facebook:
					runSub = RunSubPresentation.Create(_facebookLoginPresentation).Run("FacebookLoginState");
					break;
				case LoginMenuEvents.Exit:
					// Popup de exit do jogo!
					IEnumerator<Target> exitFeedback = RunSubPresentation.Create(_genericPopupPresentation)
						.AddParameter("Layout", "ConfirmPopup")
						.AddParameter("Title", Localization.GetString("ActivityLog_Quit_Title"))
						.AddParameter("Desc", Localization.GetString("ActivityLog_Quit_Text"))
						.AddParameter("Button0", Localization.GetString("General_NoButton"))
						.AddParameter("Button1", Localization.GetString("General_YesButton"))
						.AddParameter("Image", "Chandra")
						.Run("GenericPopupState");

					yield return status.SetWait(exitFeedback);
					// Only Button1, labelled with the Yes text, acts. It moves the Android task to
					// the background without quitting the app, and runSub stays null so the menu
					// keeps polling.
					if(_genericPopupPresentation.Presentation.ActiveTargetName == GenericPopupEvents.Button1.ToString())
					{
						AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
						var activity = unity.GetStatic<AndroidJavaObject>("currentActivity");
						activity.Call<bool>("moveTaskToBack", true);
					}
					break;
				}

			// Clearing again after the switch drops any events raised while the exit popup was
			// open.
			_eventGates.ResetGates();
			
			// With no login chosen, the loop restarts and polls again. Otherwise the menu root is
			// hidden once its context is available, and the login sub-presentation is waited on
			// before breaking.
			if (runSub == null)
				yield return status.SetRestart();
			else
			{
				IEnumerator<LoginMenuContext> getContext = _contextRepo.WaitContext<LoginMenuContext>();
				yield return status.SetWait(getContext);
				getContext.Current.Root.SetActive(false);

				yield return status.SetWait(runSub);

				yield return status.SetBreak();
			}
		}
	}
	public override IEnumerator<FlowExecutionStatus> CheckTransition()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();

			RelativeTarget target = new RelativeTarget();
			target.SetPath(false, Presentation.StatesGuid, "..");
			yield return status.SetReturn(target);

			yield return status.SetBreak();
		}
	}
	public override IEnumerator<FlowExecutionStatus> Exit()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();

			LoginMenuContext context = _contextRepo.GetContext<LoginMenuContext>();
			DestroyImmediate(context.Root);

			Scene scene = SceneManager.GetSceneByName(SceneName);
			// The unload is requested only for a scene that is valid and loaded.
			if (scene.IsValid() && scene.isLoaded)
				yield return status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(SceneName));

			yield return status.SetBreak();
		}
	}
}
