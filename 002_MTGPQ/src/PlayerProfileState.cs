/*
 * Shows a player profile screen from an additively loaded scene: either the local player's own
 * profile, or another player's profile that is first looked up on the backend when a different
 * profile id is passed in. Preload starts the scene load. Resolve reads the target parameters,
 * runs the lookup and sets up the controller it gets through the context repo. CheckTransition
 * asks for a player name while the local username is empty and handles the Back event. Exit
 * destroys the context root and unloads the scene. Each method loops forever: it yields Ready,
 * does its work and yields Break, and goes back to Ready if it is resumed.
 */
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using MTGPQ.UI;
using MTGPQ.Service;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Lorrorio;
using System.IO;

public class PlayerProfileState : PresentationStateImplementation
{
    /// <summary>
    /// Used both to start the load in Preload and to find the scene to unload in Exit, so both
    /// steps always refer to the same scene name.
    /// </summary>
    const string SceneName = "scene_UI_PlayerProfile";   
    /// <summary>
    /// Data keys read from the active target in Resolve; without Additive no close button is shown,
    /// and without ProfileId the local player's own profile is shown.
    /// </summary>
    public const string ADDITIVE_PARAMETER_TITLE = "Additive";
    public const string PROFILE_ID_PARAMETER_TITLE = "ProfileId";

    [SerializeField]
    PresentationStateContextRepo _contextRepo;

    [SerializeField]
    PlayerProfileEventDispatcher _playerProfileEventDispatcher;

    [SerializeField]
    PresentationHostComponent _genericServiceRequestPresentation;

    [SerializeField]
    PresentationHostComponent _genericBackendServiceRequestPresentation;

    [SerializeField]
    PresentationHostComponent _playerNamePresentation;

	public override IEnumerator<FlowExecutionStatus> Preload()
	{
        FlowExecutionStatus status = new FlowExecutionStatus();

        while (true)
        {
            yield return status.SetReady();
            // The load operation is not waited on here; Resolve instead waits for the
            // PlayerProfileContext to appear in the context repo before it touches the controller.
            SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Additive);
            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> Resolve()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();

        while(true)
        {
            yield return status.SetReady();

            string sId = null;
            bool bAdditive;
	        // Any exception while reading the target data falls back to the defaults; the catch
	        // also assigns bAdditive, so it is definitely assigned when it is read later.
	        try
	        {
                if (!Presentation.ActiveTarget.TryGetData<string>(PROFILE_ID_PARAMETER_TITLE, out sId))
                {
                    sId = null;
                }

                if (!Presentation.ActiveTarget.TryGetData<bool>(ADDITIVE_PARAMETER_TITLE, out bAdditive))
                {
                    bAdditive = false;
                }
            }
            catch 
	        {	        
                sId = null;
                bAdditive = false;
	        }

            // Make sure the active profile isn't the current player profile.
            if (sId == ApplicationContextProxy.UserProfile.ProfileId)
            {
                // For example, opening the profile with the local player's own id clears sId, so
                // no backend search runs and the screen is set up as not visiting.
                sId = null;
            }

            if (!string.IsNullOrEmpty(sId))
            {
                // The lambda captures sId, so the search uses the id read above whenever the
                // sub-presentation calls the factory.
                IServiceRequestFactory requestFactory = ServiceRequestFactory.CreateFactory(() => ProfileService.SearchPlayerById(sId));

                var services = RunSubPresentation.Create(_genericBackendServiceRequestPresentation)
                    .AddParameter("RequestFactory", requestFactory)
                    .AddParameter("Text", Lorrorio.Localization.Localization.GetString("Service_Profile_Retrieve"))
                    .Run(new[] { "GenericBackendServiceRequestState" });

                // Resolve waits here until the lookup sub-presentation ends; its outcome is not
                // read, so the controller is set up afterwards in either case.
                yield return status.SetWait(services);
            }    

            var context = _contextRepo.WaitContext<PlayerProfileContext>();
            
            yield return status.SetWait(context);

            PlayerProfileController pController = context.Current.GetComponent<PlayerProfileContext>().Controller;
            context.Current.enabled = true;
            pController.SetSelected();
            // The close button is shown only when the caller opened the profile additively.
            pController.SetCloseButtonActive(bAdditive);

            // Visiting mode depends on whether another player's id is still set after the checks
            // above; a missing, empty or own id gives the local profile.
            if (string.IsNullOrEmpty(sId))
            {
                pController.SetVisiting(false);
            }
            else
            {
                pController.SetVisiting(true);
            }
            
            // Fields are filled last, after the selection, close button and visiting flags are
            // set.
            pController.PopulateFields();

            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        RelativeTarget relativeTarget = new RelativeTarget();

        // Kept across loop passes so that the fields are refilled once, on the pass right after a
        // name prompt.
        bool bAskedPlayerName = false;

        EventGates eventGates = new EventGates(_playerProfileEventDispatcher);

        while (true)
		{
            yield return status.SetReady();
            relativeTarget.Reset();

            if (string.IsNullOrEmpty(ApplicationContextProxy.UserProfile.Username))
            {
                // While the local username is empty, the player-name sub-presentation runs and
                // this enumerator waits for it; afterwards the main menu is made interactable
                // again if a MainMenuContext is registered.
                yield return status.SetWait(RunSubPresentation.Create(_playerNamePresentation).Run(new[] { "PlayerNameState" }));

                var mainMenuContext = _contextRepo.HasContext<MainMenuContext>() ? _contextRepo.GetContext<MainMenuContext>() : null;
                if (mainMenuContext != null)
                {
                    mainMenuContext.SetMainMenuInteractable(true);
                }

                bAskedPlayerName = true;
            }

            // Checked again because the prompt can end without a name; in that case control
            // returns along the relative path "..", "~ActivityLogState" instead of staying on the
            // profile.
            if (string.IsNullOrEmpty(ApplicationContextProxy.UserProfile.Username))
            {
                relativeTarget.SetPath(false, Presentation.StatesGuid, new string[] { "..", "~ActivityLogState" });

                yield return status.SetReturn(relativeTarget);

                yield return status.SetBreak();
            }
            else
            {
                if(bAskedPlayerName)
                {
                    bAskedPlayerName = false;

                    // After a prompt that set a name, the profile fields are refilled so they are
                    // up to date.
                    var context = _contextRepo.WaitContext<PlayerProfileContext>();

                    yield return status.SetWait(context);

                    PlayerProfileController pController = context.Current.GetComponent<PlayerProfileContext>().Controller;
                    pController.PopulateFields();
                }

                int gateId = -1;

                // Only the first gate that fired is handled on each pass; the gates are reset
                // afterwards, so each event is acted on once.
                switch (gateId = eventGates.FirstGateId())
                {
                    case (int)PlayerProfileEvents.Back:
                        {
                            // The first Back closes the info panel if it is open and keeps the
                            // profile on screen; a Back while no infos are shown returns to the
                            // parent state.
                            PlayerProfileController controller = FindObjectOfType<PlayerProfileController>();
                            if (controller.IsShowingInfos())
                            {
                                controller.HideInfos();
                            }
                            else
                            {
                                relativeTarget.SetPath(false, Presentation.StatesGuid, new string[] { ".." });
                            }
                        }
                        break;
                }

                if (relativeTarget.IsSet)
                {
                    yield return status.SetReturn(relativeTarget);
                }

                eventGates.ResetGates();
            }

            // Restarting the loop means every pass checks the username again before it reads the
            // gates.
            yield return status.SetRestart();
		}
    }

    public override IEnumerator<FlowExecutionStatus> Exit()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();

        while (true)
		{
            yield return status.SetReady();

            // Destroy controller
            PlayerProfileContext context = _contextRepo.GetContext<PlayerProfileContext>();
            // The controller's root object is destroyed at once, before the scene unload starts.
            DestroyImmediate(context.Root);

            Scene scene = SceneManager.GetSceneByName(SceneName);
            // The unload is skipped when the scene is not valid or not loaded.
            if (scene.IsValid() && scene.isLoaded)
            {
                yield return status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(SceneName));
            }

            yield return status.SetBreak();
        }
    }
}
