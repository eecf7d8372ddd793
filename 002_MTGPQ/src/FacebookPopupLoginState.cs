/*
 * Shows a Facebook login popup in its own additively loaded scene and turns its button events into
 * flow transitions. Preload loads the scene and removes any loading-screen controller.
 * CheckTransition polls the event dispatcher's gates each pass, and Exit unloads the scene if it
 * is still loaded. The Facebook button runs the FacebookLogin state with Migrate set. The popup
 * closes only once the profile reports a Facebook link.
 */
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FacebookPopupLoginState : PresentationStateImplementation
{
    #region Variables
    /// <summary>
    /// Source of the popup's button events; CheckTransition wraps it in EventGates.
    /// </summary>
    [SerializeField] private FacebookLoginEventDispatcher _eventDispatcher = null;

    [SerializeField] private PresentationHostComponent _facebookLoginPresentation = null;
    #endregion

    #region Public Methods
    private const string SceneName = "scene_UI_FacebookLogin";
    public override IEnumerator<FlowExecutionStatus> Preload()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();

        while (true)
        {
            // The state is ready.
            yield return status.SetReady();

            // The scene is added additively, so scenes already open stay loaded.
            yield return status.SetWaitAsyncOperation(SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Additive));
            
            // Any LoadingSceneController found after the load is destroyed. If none is found,
            // nothing happens.
            LoadingSceneController loadingView = FindObjectOfType<LoadingSceneController>();

            if (loadingView != null)
            {
                Destroy(loadingView.gameObject);
            }

            // Iteration ended and before restarting for this state.
            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> Resolve()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();

        while (true)
        {
            // The state is ready.
            yield return status.SetReady();

            // Iteration ended and before restarting for this state.
            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        // Created once, outside the loop, so the same gates are kept across polling passes.
        EventGates eventGates = new EventGates(_eventDispatcher);

        while (true)
        {
            // The state is ready.
            yield return status.SetReady();

            // A value of -1 means no gate has fired. The pass then skips straight to SetRestart
            // and polls again.
            int gateId = eventGates.GetFirstGateIdAndReset();

            if (gateId != -1)
            {
                RelativeTarget relativeTarget = new RelativeTarget();

                switch ((FacebookLoginEvent)gateId)
                {
                    case FacebookLoginEvent.Back:
                    {
                        relativeTarget.SetPath(false, Presentation.StatesGuid, "..");
                        yield return status.SetReturn(relativeTarget);
                        yield return status.SetBreak();
                    } break;

                    case FacebookLoginEvent.Facebook:
                    {
                        // Migrate makes FacebookLoginState run the account migration after the SDK
                        // login succeeds.
                        yield return status.SetWait(RunSubPresentation.Create(_facebookLoginPresentation)
                            .AddParameter("Migrate", true)
                            .Run(StateLoader.StateFacebookLogin));

                        // If the login did not leave the profile linked to Facebook, no return is
                        // made and the popup keeps polling for events.
                        if (ApplicationContextProxy.UserProfile.HasFacebook)
                        {
                            relativeTarget.SetPath(false, Presentation.StatesGuid, "..");
                            yield return status.SetReturn(relativeTarget);
                            yield return status.SetBreak();
                        }
                    } break;
                }
            }

            // Iteration ended and before restarting for this state.
            yield return status.SetRestart();
        }
    }
    
    public override IEnumerator<FlowExecutionStatus> Exit()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();

        while (true)
        {
            yield return status.SetReady();

            Scene scene = SceneManager.GetSceneByName(SceneName);

            // Checked first so Exit does not try to unload a scene that is not present or not
            // loaded.
            if (scene.IsValid() && scene.isLoaded)
            {
                yield return status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(SceneName));
            }

            yield return status.SetBreak();
        }
    }
    #endregion
}
