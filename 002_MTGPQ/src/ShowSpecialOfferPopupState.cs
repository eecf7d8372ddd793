/*
 * Drives a popup state through the presentation flow, from loading its additive UI scene to
 * picking the next state and unloading the scene. Preload loads the scene. Resolve waits for the
 * popup's context, hands it any "parameters" data from the active target and enables it.
 * CheckTransition then polls the event dispatcher and turns the first raised event into a relative
 * target, logging the vault routes to MixpanelManager on the way. Exit unloads the scene by the
 * same SceneName that Preload used.
 */
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using SM = UnityEngine.SceneManagement.SceneManager;
using Lorrorio.Unity.Flow;
using Lorrorio.Core;
using MTGPQ.Service;
using UnityEngine;

public class ShowSpecialOfferPopupState : PresentationStateImplementation 
{
    /// <summary>
    /// Shared by Preload and Exit, so the scene that is unloaded is the one that was loaded.
    /// </summary>
    private const string SceneName = "scene_UI_ShowSpecialOfferPopup";

    [SerializeField]
    private PresentationStateContextRepo _contextRepo;
    [SerializeField] 
    private ShowSpecialOfferPopupStateEventDispatcher _stateEventDispatcher;

    /// <summary>
    /// Called each time this state is the target of a presentation.
    /// Load all ressource needed to show this state
    /// </summary>
    public override IEnumerator<FlowExecutionStatus> Preload() 
    {
        var status = new FlowExecutionStatus();

        // After SetBreak, moving the enumerator again loops back to SetReady, so one enumerator
        // instance serves every time this state is targeted.
        do 
        {
            yield return status.SetReady();
            
            // Additive loading keeps the scenes already open, which is why Exit must unload this
            // one explicitly.
            yield return status.SetWaitAsyncOperation(SM.LoadSceneAsync( SceneName, LoadSceneMode.Additive ));
        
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

            IEnumerator<ShowSpecialOfferPopupContext> context = _contextRepo.WaitContext<ShowSpecialOfferPopupContext>();
            // Resolve stays suspended here until the repo yields a ShowSpecialOfferPopupContext;
            // context.Current is read only after that wait.
            yield return status.SetWait(context);

            _context = context.Current;
            // Parameters is set to null when the target carries no "parameters" entry, so a value
            // from an earlier presentation never carries over.
            _context.Parameters = Presentation.ActiveTarget.HasData("parameters") ? Presentation.ActiveTarget.GetData<object>("parameters") : null;
            _context.enabled = true;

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

        EventGates eventGates = new EventGates(_stateEventDispatcher);

        do
        {
            // Reset on every pass so that only the event handled in this pass decides whether
            // analytics are sent.
            string destinationState = string.Empty;
            yield return status.SetReady();

            relativeTarget.Reset();

            int gateId = -1;

            // FirstGateId returns -1 when no event has been raised, and then the whole switch is
            // skipped.
            if ((gateId = eventGates.FirstGateId()) != -1)
            {
                var stateEvent = (ShowSpecialOfferPopupStateEvents)gateId;

                switch(stateEvent)
                {
                    case ShowSpecialOfferPopupStateEvents.Close:
                        {
                            relativeTarget.SetPath(false, Presentation.StatesGuid, "..");
                            break;
                        }
                    case ShowSpecialOfferPopupStateEvents.UpgradeVaultPromoFromMainMenu:
                        {
                            Debug.Log(relativeTarget.Name);
                            relativeTarget.SetPath(false, Presentation.StatesGuid, "..", "~UpgradeVaultState").AddData("Tab", 2);
                            destinationState = "UpgradeVaultState";
                            break;
                        }
                    case ShowSpecialOfferPopupStateEvents.UpgradeVaultPromoFromGameMenu:
                        {
                            // The game-menu route climbs three levels before naming the root, main
                            // menu and vault states; it attaches the same Tab value of 2 as the
                            // main-menu route.
                            relativeTarget.SetPath(false, Presentation.StatesGuid, "..", "..", "..", "~RootState", "MainMenuState", "UpgradeVaultState").AddData("Tab", 2);
                            destinationState = "UpgradeVaultState";
                            break;
                        }
                }

                // Close leaves destinationState empty, so only the two vault routes are tracked as
                // quick-link navigation.
                if (destinationState != string.Empty)
                {
                    SingletonBehaviour<MixpanelManager>.Instance.TrackNavigateMenu(destinationState, "ShowSpecialOfferPopup", MixpanelManager.NavigationMethod.QuickLink);
                }

                if (relativeTarget.IsSet)
                {
                    yield return status.SetReturn(relativeTarget);
                }
            }

            // Clearing the gates here means an event raised during this pass is not handled a
            // second time on the next pass.
            eventGates.ResetGates();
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

            Scene scene = SM.GetSceneByName(SceneName);
            // Checking both IsValid and isLoaded lets Exit run even when the scene was never
            // loaded or is already gone.
            if(scene.IsValid() && scene.isLoaded)
            {
                yield return status.SetWaitAsyncOperation(SM.UnloadSceneAsync(SceneName));
            }

            yield return status.SetBreak();
        }
        while(true);
    }

    /// <summary>
    /// Assigned in Resolve; no other member of this class reads it.
    /// </summary>
    private ShowSpecialOfferPopupContext _context;
}
