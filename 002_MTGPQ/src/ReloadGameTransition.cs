/*
 * Shows the shared loading scene while the game is reloaded. Init loads it additively, finds the
 * LoadingSceneController and turns on its lore text. Unlike the other loading transitions, it
 * leaves DestroyOnSceneLoad unchanged. Done only signals ready and then break, so nothing is
 * unloaded or destroyed here.
 */
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class ReloadGameTransition : PresentationTransitionImplementation
{
    private const string SceneName = "scene_loading";

    private LoadingSceneController loadingView;

    public override IEnumerator<FlowExecutionStatus> Init()
    {
        var status = new FlowExecutionStatus();

        while (true)
        {
            yield return status.SetReady();

            yield return status.SetWaitAsyncOperation(SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Additive));

            loadingView = UnityEngine.Object.FindObjectOfType<LoadingSceneController>();
            // Null when the loaded scene has no LoadingSceneController, and the lore text is then
            // skipped.
            if (loadingView != null)
            {
                loadingView.SetLoreText(true);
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

            yield return status.SetBreak();
        }
    }
}
