/*
 * Runs the color mastery info popup as a presentation state. Preload starts an additive load of
 * its scene without waiting for it, and Resolve waits until a ColorMasteryInfoPopupContext is
 * available in the repo. CheckTransition turns popup events into relative paths. Exit destroys the
 * context's root object and then unloads the scene if it is loaded. No field keeps the context;
 * Exit fetches it again from the repo.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;

public class ColorMasteryInfoPopupState : PresentationStateImplementation
{
    private const string SceneName = "scene_UI_ColorMasteryInfoPopup";

    [SerializeField] private PresentationStateContextRepo _contextRepo = null;
    [SerializeField] private ColorMasteryInfoPopupEventDispatcher _colorMasteryInfoPopupEventDispatcher = null;

    public override IEnumerator<FlowExecutionStatus> Preload()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();
            // The AsyncOperation is not awaited, so Preload can break while the scene is still
            // loading, and Resolve's wait on the context is the later step that waits.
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
            
            IEnumerator<ColorMasteryInfoPopupContext> context = _contextRepo.WaitContext<ColorMasteryInfoPopupContext>();
            // Only the wait matters here; the context is not stored.
            yield return status.SetWait(context);
            
            yield return status.SetBreak();
        }
    }
    
    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        RelativeTarget relativeTarget = new RelativeTarget();
        // The gates are local to this coroutine, created on its first run and kept across polls.
        EventGates eventGates = new EventGates(_colorMasteryInfoPopupEventDispatcher);

        while (true)
        {
            yield return status.SetReady();
            
            // Clears the path left from the last poll, so one event gives at most one return.
            relativeTarget.Reset();
            
            int gateId = -1;
            // -1 means no gate fired. ClosePopup maps to "..", the parent, and PlayerProfile maps
            // to "PlayerProfileState" resolved from this state's path.
            if ((gateId = eventGates.FirstGateId()) != -1)
            {
                ColorMasteryInfoPopupEvent evt = (ColorMasteryInfoPopupEvent)gateId;
                switch (evt)
                {
                    case ColorMasteryInfoPopupEvent.ClosePopup:
                        relativeTarget.SetPath(false, Presentation.StatesGuid, "..");
                        break;

                    case ColorMasteryInfoPopupEvent.PlayerProfile:
                        relativeTarget.SetPath(false, Presentation.StatesGuid, "PlayerProfileState");
                        break;
                }
            }

            // Gates are cleared whether or not an event matched, so an unhandled event is dropped
            // instead of being seen on the next poll.
            eventGates.ResetGates();
            
            if (relativeTarget.IsSet)
            {
                yield return status.SetReturn(relativeTarget);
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

            ColorMasteryInfoPopupContext context = _contextRepo.GetContext<ColorMasteryInfoPopupContext>();
            // DestroyImmediate removes the context's root at once rather than at frame end, before
            // the scene unload starts.
            DestroyImmediate(context.Root);

            Scene scene = SceneManager.GetSceneByName(SceneName);
            if (scene.IsValid() && scene.isLoaded)
            {
                // The state object and the scene currently have different lifecycles. 
                //If the 'Exit' method is called before the context is retrieved, 
                //it is possible for the two to be out of sync. If this happens, 
                //the currently loaded scene should still be unloaded.
                yield return status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(SceneName));
            }
            
            yield return status.SetBreak();
        }
    }
}
