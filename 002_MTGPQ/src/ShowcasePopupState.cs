/*
 * Shows a product showcase popup and reports whether the user confirmed or closed it. Preload
 * activates the popup scene through SceneCache, and Exit deactivates it again rather than
 * unloading it. Resolve gives the popup view the product passed as "parameters", hides the main
 * menu top bar and pauses every activity-log carousel. CheckTransition runs the purchase callback
 * on Confirm. Exit brings the top bar back only if it was visible before and resumes the
 * carousels. The _showTopBar and _parameters fields carry data from Resolve to CheckTransition and
 * Exit.
 */
using System;
using UnityEngine.SceneManagement;
using Lorrorio.Unity.PresentationManager;
using Lorrorio.Unity.Flow;
using MTGPQ.Events;
using UnityEngine;
using System.Collections.Generic;
using MTGPQ.View;

/// <summary>
/// Read from the active target's "parameters" data: Product fills the view, and OnPurchaseCallback
/// receives Product.Id on Confirm.
/// </summary>
public class ShowcasePoupParameters
{
    public MTGPQ.Model.Product Product;
    public Action<string> OnPurchaseCallback;
}
public class ShowcasePopupState : PresentationStateImplementation 
{
    [SerializeField]
    private PresentationStateContextRepo _contextRepo;
    [SerializeField] 
    private ShowcasePopupEventDispatcher _eventDispatcher;
    
    private ShowcasePopupContext _context;
    private ShowcasePoupParameters _parameters;
    
    [SerializeField] 
    private string _sceneName = "scene_UI_ShowcasePopup";
    /// <summary>
    /// Records whether the main menu top bar was visible before Resolve hid it, so that Exit
    /// restores it only in that case.
    /// </summary>
    private bool _showTopBar;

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

            // LoadOrActivate runs as a Unity coroutine and Resolve is not entered until it
            // finishes; SceneCache.Deactivate in Exit is its counterpart.
            yield return status.SetWaitCoroutine(StartCoroutine(SceneCache.LoadOrActivate(_sceneName)));
        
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

            IEnumerator<ShowcasePopupContext> context = _contextRepo.WaitContext<ShowcasePopupContext>();

            // The enumerator is advanced by hand first, so a context the repo already holds is
            // used at once and the wait is entered only when Current is still null.
            if (context.MoveNext() && context.Current == null)
            {
                yield return status.SetWait(context);
            }

            if (context.Current == null)
            {
                // If the wait did not produce a context, one extra frame is allowed; when Current
                // is still null after that, this run of Resolve configures nothing.
                yield return status.SetWaitFrame();
            }
            
            if (context.Current != null)
            {
                _context = context.Current;

                var widget = _context.PopupView;

                // Without "parameters" the view gets no product, the top bar is not touched and
                // the carousels keep running; _showTopBar keeps whatever value it had before.
                if (Presentation.ActiveTarget.TryGetData("parameters", out _parameters))
                {
                    widget.SetProduct(_parameters.Product);

                    // With no MainMenuContext registered, _showTopBar is false, so Exit will not
                    // show the top bar.
                    var mainMenuContext = _contextRepo.HasContext<MainMenuContext>() ? _contextRepo.GetContext<MainMenuContext>() : null;

                    if (mainMenuContext != null)
                    {
                        _showTopBar = mainMenuContext.TopBarVisible;
                        mainMenuContext.HideTopBarWithTween();
                    }
                    else
                    {
                        _showTopBar = false;
                    }

                    // Every instance in the loaded scenes is paused; Exit looks them up again and
                    // unpauses them.
                    ActivityLogWidgetMultipleViewBase[] carousels = GameObject.FindObjectsOfType<ActivityLogWidgetMultipleViewBase>();

                    for (int i = 0; i < carousels.Length; i++)
                    {
                        carousels[i].paused = true;
                    }
                }
            }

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
                ShowcasePopupEvents stateEvent = (ShowcasePopupEvents)gateId;
                
                switch (stateEvent)
                {
                    case ShowcasePopupEvents.Close:
                        // The target is named after the ConfirmationPopupEvents member, so the
                        // caller tells Close from Confirm by this name.
                        relativeTarget.SetName(ConfirmationPopupEvents.Close.ToString()).SetPath(false, Presentation.StatesGuid, "..");
                        break;
                    case ShowcasePopupEvents.Confirm:
                        if (_parameters != null)
                        {
                            // The callback runs before the transition returns; it is skipped only
                            // when _parameters is null, and the callback itself is not
                            // null-checked.
                            _parameters.OnPurchaseCallback(_parameters.Product.Id);
                        }
                        relativeTarget.SetName(ConfirmationPopupEvents.Confirm.ToString()).SetPath(false, Presentation.StatesGuid, "..");
                        break;
                }
            }

            // The gates are cleared before the return, unlike states that return inside the gate
            // check.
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


            SceneCache.Deactivate(_sceneName);

            var mainMenuContext = _contextRepo.HasContext<MainMenuContext>() ? _contextRepo.GetContext<MainMenuContext>() : null;

            if (mainMenuContext != null && _showTopBar)
            {
                mainMenuContext.ShowTopBarWithTween();
            }


            // All carousels are unpaused, including when Resolve paused none.
            ActivityLogWidgetMultipleViewBase[] carousels = FindObjectsOfType<ActivityLogWidgetMultipleViewBase>();

            for (int i = 0; i < carousels.Length; i++)
            {
                carousels[i].paused = false;
            }

            yield return status.SetBreak();
        }
        while(true);
    }
}
