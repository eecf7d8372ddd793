/*
 * Shows the splash scene for a fixed time and then returns to the parent state. Preload loads the
 * scene additively. CheckTransition destroys two splash roots in turn, each after its own timed
 * wait, and then returns "..". Exit destroys the context root and waits for the scene to unload.
 */
using Lorrorio.Core;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using SM = UnityEngine.SceneManagement.SceneManager;

public class SplashState : PresentationStateImplementation 
{
    [SerializeField]
    private PresentationStateContextRepo _contextRepo;

    private const string SceneName = "scene_splash";
    

    /// <summary>
    /// Called each time this state is the target of a presentation.
    /// Load all ressource needed to show this state
    /// </summary>
    public override IEnumerator<FlowExecutionStatus> Preload() 
    {
        var status = new FlowExecutionStatus();

        do 
        {
            yield return status.SetReady();

            yield return status.SetWaitAsyncOperation(SM.LoadSceneAsync( SceneName, LoadSceneMode.Additive ));
        
            yield return status.SetBreak();
        }
        while (true);
    }

    /// <summary>
    /// Called after Resolve until we find a result
    /// </summary>
    public override IEnumerator<FlowExecutionStatus> CheckTransition() 
    {
        var status = new FlowExecutionStatus();

        var relativeTarget = new RelativeTarget();

        do
        {
            yield return status.SetReady();

            // The waits add up to 2 + 2 + 3 = 7 seconds of frame time: SplashRoot1 goes at 2 s,
            // SplashRoot2 at 4 s, and the return at 7 s.
            yield return status.SetWait(WaitForSplash(2f));
            GameObject.Destroy(GameObject.Find("SplashRoot1"));

            yield return status.SetWait(WaitForSplash(2f));
            GameObject.Destroy(GameObject.Find("SplashRoot2"));

            yield return status.SetWait(WaitForSplash(3f));

            relativeTarget.SetPath(false, Presentation.StatesGuid, "..");
            yield return status.SetReturn(relativeTarget);

            yield return status.SetBreak();
        }
        while (true);
    }

    /// <summary>
    /// Adds Time.deltaTime each frame until the total reaches time; at a steady 60 fps, 2f takes
    /// about 120 frames, and with Time.timeScale at 0 the wait never ends.
    /// </summary>
    IEnumerator WaitForSplash(float time)
    {
        float t = 0;
        while (t < time)
        {
            t += Time.deltaTime;
            yield return null;
        }
    }


    /// <summary>
    /// Called once after the transition is resolved
    /// </summary>
    public override IEnumerator<FlowExecutionStatus> Exit() 
    {
        var status = new FlowExecutionStatus();

        do
        {
            yield return status.SetReady();

            // Destroyed before the unload is awaited, so the root's objects are gone at once.
            var context = _contextRepo.GetContext<SplashContext>();
            GameObject.DestroyImmediate(context.Root);

            Scene scene = SM.GetSceneByName(SceneName);
            if(scene.IsValid() && scene.isLoaded)
            {
                yield return status.SetWaitAsyncOperation(SM.UnloadSceneAsync(SceneName));
            }

            yield return status.SetBreak();

        }
        while (true);
    }
}
