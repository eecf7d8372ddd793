/*
 * Drives the deck-building screen as a presentation state. Preload loads its UI scene additively
 * and switches music. Resolve runs version check, login, profile load and default-system load as
 * nested sub-presentations, then enables the scene's context. CheckTransition turns deck events
 * into popups, dispatcher callbacks or a move to the upgrade vault, and Exit tears the scene down.
 * Each phase is an endless iterator that yields SetReady at the top of every pass, and the event
 * dispatcher is both read through gates and used to invoke callbacks once a popup closes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Localization;
using MTGPQ.Model;
using MTGPQ.Service;
using Lorrorio.Unity.PresentationManager;
using Lorrorio.Unity.Flow;
using MTGPQ;
using MTGPQ.Controller;
using UnityEngine.SceneManagement;
using MTGPQ.Events;
using DarkTonic.MasterAudio;

public class DeckBuildingState : PresentationStateImplementation
{
    /// <summary>
    /// Source of the DeckBuildingContext that Resolve waits for and Exit destroys.
    /// </summary>
    [SerializeField]
    PresentationStateContextRepo _contextRepo;

    [SerializeField]
    PresentationHostComponent _loginPresentation;

    [SerializeField]
    PresentationHostComponent _versionCheckPresentation;

    [SerializeField]
    PresentationHostComponent _loadProfilePresentation;

    [SerializeField]
    PresentationHostComponent _genericPopupPrensentation;

    [SerializeField]
    PresentationHostComponent _loadDefaultSystemPresentation;

    /// <summary>
    /// Raises the deck events that CheckTransition reads through EventGates, and exposes the
    /// callbacks invoked after a popup is answered.
    /// </summary>
    [SerializeField]
    DeckBuildingEventDispatcher _eventDispatcher;

    public override IEnumerator<FlowExecutionStatus> Preload()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();
            // Music switches and the loading screen hides only after the additive scene load has
            // completed.
            yield return status.SetWaitAsyncOperation(SceneManager.LoadSceneAsync("scene_UI_DeckBuilding", LoadSceneMode.Additive));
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

            // run the version check
            yield return status.SetWait(RunSubPresentation.Create(_versionCheckPresentation)
                .Run("VersionCheckState"));

            // login
            yield return status.SetWait(RunSubPresentation.Create(_loginPresentation)
                .Run("LoginState"));

            // go to profile loading if it is not loaded
            yield return status.SetWait(RunSubPresentation.Create(_loadProfilePresentation)
                .Run("LoadProfileState"));

            // go to load cards/packs
            yield return status.SetWait(RunSubPresentation.Create(_loadDefaultSystemPresentation)
                .Run("LoadDefaultSystemState"));

            // The context is waited on only after all four sub-presentations finish, so the deck
            // UI is enabled after profile and default system loading have run.
            var context = _contextRepo.WaitContext<DeckBuildingContext>();
            yield return status.SetWait(context);
            context.Current.enabled = true;

            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        var status = new FlowExecutionStatus();
        var relativeTarget = new RelativeTarget();
        var eventGates = new EventGates(_eventDispatcher);

        while (true)
        {
            yield return status.SetReady();
            relativeTarget.Reset();

            // -1 is the no-event value from FirstGateId; any other value is cast to DeckEvents
            // below.
            var gateId = -1;

            if ((gateId = eventGates.FirstGateId()) != -1)
            {
                // The controller comes from the context singleton rather than _contextRepo, and is
                // fetched only once an event has fired.
                DeckBuildingController _controller = DeckBuildingContext.Instance.DeckBuildingController;

                switch ((DeckEvents)gateId)
                {
                    case DeckEvents.CancelDeck:
                        // When modifications aren't allowed, the cancel event is dropped with no
                        // popup and no callback.
                        if (_controller.AllowDeckModifications())
                        {
                            var genpopup = Lorrorio.Unity.PresentationManager.RunSubPresentation.Create(_genericPopupPrensentation)
                                .AddParameter("Layout", "ConfirmPopup")
                                .AddParameter("Title", Localization.GetString("General_DeckCancelPopup_Header"))
                                .AddParameter("Desc", Localization.GetString("General_DeckCancelPopup_Text"))
                                .AddParameter("Button0", Localization.GetString("General_CancelButton"))
                                .AddParameter("Button1", Localization.GetString("General_ConfirmButton"));

                            yield return status.SetWait(genpopup.Run("GenericPopupState"));

                            // Button0 carries the Cancel label, so pressing it keeps editing;
                            // Button1, labelled Confirm, abandons the edit. Any other result
                            // invokes neither callback.
                            if (_genericPopupPrensentation.Presentation.ActiveTargetName == GenericPopupEvents.Button0.ToString())
                            {
                                _eventDispatcher.OnContinueDeckEditEvent.Invoke();
                            }
                            else if (_genericPopupPrensentation.Presentation.ActiveTargetName == GenericPopupEvents.Button1.ToString())
                            {
                                _eventDispatcher.OnCancelDeckEditEvent.Invoke();
                            }
                        }
                        break;
                    case DeckEvents.DeckInvalid:

                        // Validity is recomputed from the controller's current cards and
                        // planeswalker rather than carried by the event.
                        var deckValidity = DeckManager.GetDeckValidity(_controller.DeckCards, _controller.CurrentPlaneswalker);

                        // Each DeckValidity reason maps to a localization key, e.g. OverSpells
                        // gives SpellsOverLimit_Text; CardNumber and any unlisted reason share the
                        // card-count text.
                        string invalidMessage = "TotalCardsNot10_Text";

                        switch (deckValidity)
                        {
                            case DeckManager.DeckValidity.CardNumber:
                                invalidMessage = "TotalCardsNot10_Text";
                                break;
                            case DeckManager.DeckValidity.OverCreatures:
                                invalidMessage = "CreaturesOverLimit_Text";
                                break;
                            case DeckManager.DeckValidity.OverSpells:
                                invalidMessage = "SpellsOverLimit_Text";
                                break;
                            case DeckManager.DeckValidity.OverSupports:
                                invalidMessage = "SupportsOverLimit_Text";
                                break;
                            case DeckManager.DeckValidity.InvalidColor:
                                invalidMessage = "InvalidCardColor_Text";
                                break;

                            default:
                                invalidMessage = "TotalCardsNot10_Text";
                                break;
                        }
                        
                        var deckRun = RunSubPresentation.Create(_genericPopupPrensentation)
                                .AddParameter("Layout", "ErrorRetry")
                                .AddParameter("Title", Localization.GetString("General_DeckInvalidPopup_Header"))
                                .AddParameter("Desc", Localization.GetString(invalidMessage))
                                .AddParameter("Button0", Localization.GetString("General_OkButton"));
                        yield return status.SetWait(deckRun.Run("GenericPopupState"));
                        // Invoked only after the player has closed the error popup.
                        _eventDispatcher.OnDeckInvalidEvent.Invoke();
                        break;
                    case DeckEvents.PurchasePlaneswalker:
                        // The path starts at this state's guid, steps up with ".." and then into
                        // UpgradeVaultState, a sibling of this state.
                        relativeTarget.SetPath(random: false,
                            startGuid: Presentation.StatesGuid,
                            path: new string[] { "..", "UpgradeVaultState" });
                        break;

                }

                // Only the purchase case sets a target; the popup cases leave it unset, so the
                // state stays where it is.
                if (relativeTarget.IsSet)
                {
                    yield return status.SetReturn(relativeTarget);
                }
            }

            // Gates are cleared on every pass, even when no event fired, so a handled event isn't
            // read again after the restart.
            eventGates.ResetGates();
            yield return status.SetRestart();
        }
    }

    public override IEnumerator<FlowExecutionStatus> Exit()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();

            DeckBuildingContext context = _contextRepo.GetContext<DeckBuildingContext>();
            // The context root is destroyed before the scene unload, and menu music resumes.
            GameObject.DestroyImmediate(context.Root);
            MasterAudio.StartPlaylist(Constants.kMusicMenus);
            SceneManager.UnloadScene("scene_UI_DeckBuilding");
            // The art cache is cleared and ArtManager reinitialized once the deck scene is gone.
            ArtManager.ClearCache();
            ArtManager.Initialize();

            yield return status.SetBreak();
        }
    }
}
