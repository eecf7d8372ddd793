/*
 * Runs the store screen. Preload loads the store scene and then calls ShowLoadingScreen(false).
 * Resolve first runs the LoadDefaultSystemState sub-presentation to completion, then waits for the
 * StoreContext and enables its StoreController. CheckTransition returns to "..", but only on
 * GenericStateEvents.Close. Exit destroys the context root, sets MixpanelManager's OpenStoreMethod
 * back to TopBar and waits for the scene to unload.
 */
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using SM = UnityEngine.SceneManagement.SceneManager;
using Lorrorio.Unity.Flow;
using UnityEngine;
using Lorrorio.Core;
using MTGPQ.Service;
using static MTGPQ.Service.MixpanelManager;

public class StoreState : PresentationStateImplementation
{
    [SerializeField]
    private PresentationStateContextRepo _contextRepo;
    [SerializeField] 
    private GenericStateEventDispatcher _eventDispatcher;
    /// <summary>
    /// Host for the sub-presentation that Resolve runs before the store controller is enabled.
    /// </summary>
    [SerializeField] 
    private PresentationHostComponent _loadDefaultSystemPresentation = null;

    private const string SceneName = "scene_UI_Store";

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

            yield return status.SetWaitAsyncOperation(SM.LoadSceneAsync(SceneName, LoadSceneMode.Additive));

            // Called only after the additive load has completed, so the loading screen stays up
            // for the whole load.
            ApplicationContextProxy.ShowLoadingScreen(false);

            yield return status.SetBreak();
        }
        while (true);
    }

    /// <summary>
    /// Called each time this state is the target of a presentation.
    /// Prepare the ihm for this transition.
    /// </summary>
    public override IEnumerator<FlowExecutionStatus> Resolve()
    {
        var status = new FlowExecutionStatus();
        do
        {
            yield return status.SetReady();

            // The store controller is enabled only after this sub-presentation has finished and
            // the context is available.
            yield return status.SetWait(RunSubPresentation.Create(_loadDefaultSystemPresentation).Run("LoadDefaultSystemState"));

            IEnumerator<StoreContext> context = _contextRepo.WaitContext<StoreContext>();
            yield return status.SetWait(context);

            var storeContext = context.Current.StoreController;
            storeContext.enabled = true;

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

        EventGates eventGates = new EventGates(_eventDispatcher);

        do
        {
            yield return status.SetReady();

            relativeTarget.Reset();

            int gateId = -1;

            if ((gateId = eventGates.FirstGateId()) != -1)
            {
                var stateEvent = (GenericStateEvents) gateId;
                switch(stateEvent)
                {
                    // Close is the only event handled here; any other GenericStateEvents value
                    // leaves the target unset and is cleared with the gates.
                    case GenericStateEvents.Close:
                    {
                            relativeTarget.SetPath(false, Presentation.StatesGuid, "..");
                        break;
                    }
                }
            }

            eventGates.ResetGates();

            if (relativeTarget.IsSet)
            {
                yield return status.SetReturn(relativeTarget);
            }

            yield return status.SetRestart();
        }
        while (true);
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

            var context = _contextRepo.GetContext<StoreContext>();
            DestroyImmediate(context.Root);

            // Set back to TopBar on every exit, so the next store opening is reported as TopBar
            // unless something sets another method first.
            SingletonBehaviour<MixpanelManager>.Instance.OpenStoreMethod = StoreMethod.TopBar;

            Scene scene = SM.GetSceneByName(SceneName);
            if (scene.IsValid() && scene.isLoaded)
            {
                // Exit finishes only after the unload completes, unlike a fire-and-forget unload.
                yield return status.SetWaitAsyncOperation(SM.UnloadSceneAsync(SceneName));
            }
            yield return status.SetBreak();
        }
        while (true);
    }
}
