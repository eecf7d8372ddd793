/*
 * Shows the shared loading scene while the game is entered, and unloads it when the transition
 * ends. Init loads the scene additively and keeps its handle in _scene; it also stops the
 * LoadingSceneController found there from being destroyed on scene load. Done uses that handle to
 * decide whether there is anything to unload.
 */
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class GoToGameTransition : PresentationTransitionImplementation
{
    private const string SceneName = "scene_loading";
    private LoadingSceneController _loadingView;
    private Scene _scene;

    public override IEnumerator<FlowExecutionStatus> Init()
    {
        var status = new FlowExecutionStatus();

        // Ready, the work and break repeat in an endless loop, so the enumerator never finishes by
        // itself.
        while (true)
        {
            yield return status.SetReady();

            yield return status.SetWaitAsyncOperation(SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Additive));
            // Kept so Done can check whether the loading scene is still loaded. Until Init runs
            // this is a default Scene, whose IsValid is false.
            _scene = SceneManager.GetSceneByName(SceneName);

            _loadingView = UnityEngine.Object.FindObjectOfType<LoadingSceneController>();
            if (_loadingView != null)
            {
                _loadingView.DestroyOnSceneLoad = false;
                _loadingView.SetLoreText(true);
            }

            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> Done()
    {
        var status = new FlowExecutionStatus();

        while (true)
        {
            yield return status.SetReady();

            // Skips the unload when Init never ran or the scene is no longer loaded.
            if (_scene.IsValid() && _scene.isLoaded)
            {
                yield return status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(SceneName));
            }

            yield return status.SetBreak();
        }
    }
}
