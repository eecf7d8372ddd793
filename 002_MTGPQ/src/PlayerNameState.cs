using System.Collections.Generic;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Service;
using UnityEngine;
using UnityEngine.SceneManagement;

// Asks the player for a name (PlayerProfileState and GameSceneState run it while the profile has none): the name the player
// confirms is sent to the server, then the profile is loaded again with it; a name the server refuses is asked again.
public class PlayerNameState : PresentationStateImplementation
{
	private const string SceneName = "scene_UI_PlayerName";

	[SerializeField]
	private PresentationStateContextRepo _contextRepo;

	[SerializeField]
	private PresentationHostComponent _genericBackendServiceRequestPresentation;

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

			IEnumerator<PlayerNameContext> context = _contextRepo.WaitContext<PlayerNameContext>();
			yield return status.SetWait(context);

			yield return status.SetBreak();
		}
	}

	public override IEnumerator<FlowExecutionStatus> CheckTransition()
	{
		FlowExecutionStatus status = new FlowExecutionStatus();
		while (true)
		{
			yield return status.SetReady();

			PlayerNameContext context = _contextRepo.GetContext<PlayerNameContext>();
			if (context.Confirmed)
			{
				context.Confirmed = false;
				string name = context.Name;

				IEnumerator<Target> setName = RunSubPresentation.Create(_genericBackendServiceRequestPresentation)
					.AddParameter("RequestFactory", ServiceRequestFactory.CreateFactory(() => ProfileService.SetPlayerName(name)))
					.AddParameter("Text", Lorrorio.Localization.Localization.GetString("Service_Profile_SetName"))
					.AddParameter("AllowCancelOnError", true)
					.Run("GenericBackendServiceRequestState");
				yield return status.SetWait(setName);

				if (setName.Current.GetData<IServiceRequestStatus>(ServiceRequestStatus.ParameterName).State == ServiceRequestStatusState.Success)
				{
					IEnumerator<Target> loadProfile = RunSubPresentation.Create(_genericBackendServiceRequestPresentation)
						.AddParameter("RequestFactory", ServiceRequestFactory.CreateFactory(ProfileService.LoadProfile))
						.AddParameter("Text", Lorrorio.Localization.Localization.GetString("Service_Profile_Retrieve"))
						.Run("GenericBackendServiceRequestState");
					yield return status.SetWait(loadProfile);

					RelativeTarget target = new RelativeTarget();
					target.SetPath(false, Presentation.StatesGuid, "..");
					yield return status.SetReturn(target);
					yield return status.SetBreak();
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

			PlayerNameContext context = _contextRepo.HasContext<PlayerNameContext>() ? _contextRepo.GetContext<PlayerNameContext>() : null;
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
