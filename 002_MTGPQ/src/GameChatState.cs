/*
 * Shows the game chat. Its scene is loaded additively only when no chat controller exists yet, and
 * the loading screen is then hidden. On transition the state returns to its parent and unloads the
 * chat scene if it is loaded.
 */
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class GameChatState : PresentationStateImplementation
{
    #region Variables
    /// <summary>
    /// Used both to load the scene in Resolve and to find it for unloading in CheckTransition.
    /// </summary>
    private const string SceneName = "scene_GameChat";
    #endregion

    #region Public Methods
    public override IEnumerator<FlowExecutionStatus> Resolve()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();

        while (true)
        {
            // The state is ready.
            yield return status.SetReady();

            // An existing GameChatController instance means the chat is already present, so the
            // scene is not loaded a second time.
            if (GameChatController.Instance == null)
            {
                yield return status.SetWaitAsyncOperation(SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Additive));
            }

            // Hidden whether or not the scene had to be loaded.
            ApplicationContextProxy.ShowLoadingScreen(false);

            // Iteration ended and before restarting for this state.
            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();

        while (true)
        {
            // The state is ready.
            yield return status.SetReady();

            RelativeTarget relativeTarget = new RelativeTarget();

            relativeTarget.SetPath(false, Presentation.StatesGuid, "..");

            yield return status.SetReturn(relativeTarget);

            // The unload comes after the return is yielded, so it runs only when the flow resumes
            // this iterator. The validity check skips it if the scene is not loaded.
            Scene scene = SceneManager.GetSceneByName(SceneName);

            if (scene.IsValid() && scene.isLoaded)
            {
                yield return status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(SceneName));
            }

            // Iteration ended and before restarting for this state.
            yield return status.SetBreak();
        }
    }
    #endregion
}
