/*
 * Drives the deck screen as a presentation state: it loads the screen's scene additively, gates
 * entry on a chain of sub-presentations, turns deck events into navigation and tears everything
 * down on exit. Each phase is an endless coroutine that yields framework statuses, so the flow can
 * enter it again on later visits. Preload and Exit bracket the scene's lifetime and its music.
 * Resolve waits for the deck context that the shared context repository provides, and GainFocus
 * and LoseFocus forward focus changes to that context. The hide-tab flag is written by Preload and
 * Resolve and read by Exit to undo the top-bar change.
 */
using System;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using Lorrorio.Core;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using UnityEngine;
using UnityEngine.SceneManagement;
using MTGPQ;
using MTGPQ.Events;
using MTGPQ.Service;

public class PlaneswalkerDeckState : PresentationStateImplementation
{
    private const string SceneName = "scene_UI_PlaneswalkerDecks";

    [SerializeField]
    private PresentationStateContextRepo _contextRepo;

    [SerializeField]
    private PresentationHostComponent _loginPresentation;

    [SerializeField]
    private PresentationHostComponent _versionCheckPresentation;

    [SerializeField]
    private PresentationHostComponent _loadProfilePresentation;

    [SerializeField]
    private PresentationHostComponent _genericPopupPrensentation;

    [SerializeField]
    private PresentationHostComponent _loadDefaultSystemPresentation;
    
    [SerializeField]
    private DeckBuildingEventDispatcher _eventDispatcher;

    /// <summary>
    /// Set from the navigation parameters in Resolve; true means Resolve asked the main menu to
    /// hide its top bar and Exit must show it again. Stays false when no parameters arrive.
    /// </summary>
    private bool m_bHidePlaneswalkerTab = false;
    
    public override IEnumerator<FlowExecutionStatus> Preload()
    {
        var status = new FlowExecutionStatus();
        
        while (true)
        {
            yield return status.SetReady();
            
            // Cleared on every preload so a flag from an earlier visit cannot make Exit restore a
            // top bar that this visit never hid.
            m_bHidePlaneswalkerTab = false;
            var loadSceneOp = SceneManager.LoadSceneAsync(PlaneswalkerDeckState.SceneName, LoadSceneMode.Additive);
            // The additive load keeps the scenes that are already open; the music and
            // loading-screen changes below wait until this scene has finished loading.
            yield return status.SetWaitAsyncOperation(loadSceneOp);
            
            MasterAudio.StartPlaylist(Constants.kMusicDeck);
            ApplicationContextProxy.ShowLoadingScreen(false);
            
            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> Resolve()
    {
        var status = new FlowExecutionStatus();

        while (true)
        {
            yield return status.SetReady();

            // Each sub-presentation is awaited before the next one starts, so login runs only
            // after the version check, followed by the profile and then the default system data.
            yield return status.SetWait(RunSubPresentation.Create(_versionCheckPresentation).Run("VersionCheckState"));
            yield return status.SetWait(RunSubPresentation.Create(_loginPresentation).Run("LoginState"));
            yield return status.SetWait(RunSubPresentation.Create(_loadProfilePresentation).Run("LoadProfileState"));
            yield return status.SetWait(RunSubPresentation.Create(_loadDefaultSystemPresentation).Run("LoadDefaultSystemState"));
            
            // The wait handle is obtained here but awaited only after the parameters are applied,
            // so the top bar starts hiding while the context is still arriving.
            var context = _contextRepo.WaitContext<PlaneswalkerDeckContext>();
            
            DeckBuildingStateParameters parameters;
            if (Presentation.ActiveTarget.TryGetData("Parameters", out parameters))
            {
                // The main menu context is optional; without it the flag is still recorded but no
                // tween runs.
                var mainMenuContext = _contextRepo.HasContext<MainMenuContext>() ? _contextRepo.GetContext<MainMenuContext>() : null;
                m_bHidePlaneswalkerTab = parameters.HidePlaneswalkerTab;
                if ( m_bHidePlaneswalkerTab && mainMenuContext != null )
                {
                    mainMenuContext.HideTopBarWithTween();
                }
            }

            yield return status.SetWait(context);
            // Enabled only after the wait completes, since Current is read from the finished
            // handle.
            context.Current.enabled = true;

            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        var status = new FlowExecutionStatus();
        var relativeTarget = new RelativeTarget();
        EventGates eventGates = new EventGates(this._eventDispatcher);
        
        while (true)
        {
            yield return status.SetReady();

            relativeTarget.Reset();
            // -1 means that no gate has fired during this pass, which leaves the target unset.
            int firstEventTriggered = eventGates.FirstGateId();
            if (firstEventTriggered != -1)
            {
                switch ((DeckEvents)firstEventTriggered)
                {
                    case DeckEvents.PurchasePlaneswalker:
                        // Navigates to the sibling UpgradeVaultState under the same parent and
                        // passes Tab = 1 as data.
                        relativeTarget.SetPath(
                            false,
                            Presentation.StatesGuid,
                            "..",
                            "UpgradeVaultState")
                            .AddData("Tab", 1);
                        break;
                    case DeckEvents.CloseFavoriteDecks:
                        relativeTarget.SetPath(false, Presentation.StatesGuid, "..");
                        break;
                    default:
                        break;
                }
                
                // Other events, and the default case, leave the target unset, so no transition is
                // returned.
                if (relativeTarget.IsSet)
                {
                    yield return status.SetReturn(relativeTarget);
                    relativeTarget.Reset();
                }
            }
            
            // Gates are cleared on every pass, whether an event was handled or not, so each event
            // leads to at most one transition check.
            eventGates.ResetGates();
            yield return status.SetRestart();
        }
    }
    
    public override IEnumerator<FlowExecutionStatus> GainFocus()
    {
        var status = new FlowExecutionStatus();

        while (true)
        {
            var context = _contextRepo.GetContext<PlaneswalkerDeckContext>();
            if (context != null)
            {
                context.OnFocusChanged(true);
                // The planeswalker info and the deck list are reloaded each time the screen
                // regains focus.
                context.PlaneswalkerDeckController.PlaneswalkerSelectionView.UpdatePlaneswalkerInfos();
                context.PlaneswalkerDeckController.DeckListView.RefreshData();
            }

            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> LoseFocus()
    {
        var status = new FlowExecutionStatus();

        while (true)
        {
            // Uses GetContext rather than the wait handle, so a focus loss before the context
            // exists is skipped by the null check.
            var context = _contextRepo.GetContext<PlaneswalkerDeckContext>();
            if (context != null)
            {
                context.OnFocusChanged(false);
            }

            yield return status.SetBreak();
        }
    }
    
    public override IEnumerator<FlowExecutionStatus> Exit()
    {
        var status = new FlowExecutionStatus();

        while (true)
        {
            yield return status.SetReady();
            
            var mainMenuContext = _contextRepo.HasContext<MainMenuContext>() ? _contextRepo.GetContext<MainMenuContext>() : null;
            
            // Undoes the Resolve tween only when this visit hid the bar and the main menu context
            // is still present.
            if (m_bHidePlaneswalkerTab && mainMenuContext != null)
            {
                mainMenuContext.ShowTopBarWithTween();
            }

            var context = _contextRepo.GetContext<PlaneswalkerDeckContext>();
            UnityEngine.Object.DestroyImmediate(context.Root);
            
            MasterAudio.StartPlaylist(Constants.kMusicMenus);
            
            var scene = SceneManager.GetSceneByName(PlaneswalkerDeckState.SceneName);
            // The unload is requested only when the scene is both valid and loaded, so an exit
            // without a loaded scene skips it.
            if (scene.IsValid() == true && scene.isLoaded == true)
            {
                status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(PlaneswalkerDeckState.SceneName));
            }
            
            yield return status.SetBreak();
        }
    }
}
