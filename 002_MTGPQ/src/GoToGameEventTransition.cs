/*
 * Shows the additive loading scene while moving into a game event. Init loads the scene, finds its
 * LoadingSceneController, keeps it from being destroyed on later scene loads and shows lore text.
 * Done removes the loading screen by unloading the whole scene rather than destroying the
 * controller. Art caches are left untouched here.
 */
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToGameEventTransition : PresentationTransitionImplementation
{
    private const string SceneName = "scene_loading";

    LoadingSceneController loadingView;
    
    public override IEnumerator<FlowExecutionStatus> Init()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();

            yield return status.SetWaitAsyncOperation(
                SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Additive));

            loadingView = FindObjectOfType<LoadingSceneController>();

            if (loadingView != null)
            {
                loadingView.DestroyOnSceneLoad = false;
                loadingView.SetLoreText(true);
            }

            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> Done()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();

            var scene = SceneManager.GetSceneByName(SceneName);
            // The scene is unloaded only when it is valid and loaded; otherwise Done goes straight
            // to its break without waiting.
            if (scene.IsValid() && scene.isLoaded)
                yield return status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(SceneName));

            yield return status.SetBreak();
        }
    }
}
