/*
 * Runs a rewards screen state. Preload additively loads the rewards scene, hides the main menu,
 * and remembers whether its top bar was visible. Resolve waits for the rewards context, starts the
 * reward controller's Setup with the active target's "Parameters" data, and enables the context
 * component. CheckTransition returns to the parent state on a Close event. Exit unloads the scene
 * if it is loaded and shows the main menu again only when the top bar had been visible. The event
 * gates are built once in Awake and reused across CheckTransition passes.
 */
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Events;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EventRewardState : PresentationStateImplementation
{
    [SerializeField]
    private PresentationStateContextRepo _contextRepo = null;

    [SerializeField] private GenericStateEventDispatcher _eventDispatcher;

    private const string SceneName = "scene_UI_EventRewards";

    /// <summary>
    /// Created in Awake from the serialized dispatcher, so the gates exist before any flow stage
    /// runs.
    /// </summary>
    private EventGates _eventGates;
    private MTGPQ.Controller.EventRewardController _controller;

    /// <summary>
    /// Set in Preload from the main menu's top bar state; Exit reads it to decide whether to show
    /// the main menu again.
    /// </summary>
    private bool _showTopBar;

    private void Awake()
    {
        _eventGates = new EventGates(_eventDispatcher);
    }

    public override IEnumerator<FlowExecutionStatus> Preload()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();

        while (true)
        {
            yield return status.SetReady();
            yield return status.SetWaitAsyncOperation(SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Additive));
            
            // The main menu context is optional; without it nothing is hidden and _showTopBar is
            // false, so Exit will not show the menu.
            var context = _contextRepo.HasContext<MainMenuContext>() ? _contextRepo.GetContext<MainMenuContext>() : null;

            if (context != null)
            {
                _showTopBar = context.TopBarVisible;
                context.SetMainMenuVisible(false);
            }
            else
            {
                _showTopBar = false;
            }

            break;
        }

        yield return status.SetBreak();
    }

    public override IEnumerator<FlowExecutionStatus> Resolve()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();

        while (true)
        {
            yield return status.SetReady();

            IEnumerator<EventRewardContext> context = _contextRepo.WaitContext<EventRewardContext>();
            // Unlike the popup state, this waits on the context enumerator unconditionally before
            // reading Current.
            yield return status.SetWait(context);

            if (context.Current != null)
            {

                _controller = context.Current.RewardController;
                
                // Without parameters, controller Setup is skipped, but the context component is
                // still enabled.
                if (Presentation.ActiveTarget.TryGetData("Parameters", out EventRewardsParameters parameters))
                {
                    status.SetWaitCoroutine(CoroutineHelper.Instance.StartCoroutine(_controller.Setup(parameters)));

                }
                
                context.Current.enabled = true;
            }

            break;
        }

        yield return status.SetBreak();
    }

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();

        RelativeTarget relativeTarget = new RelativeTarget();

        while (true)
        {
            yield return status.SetReady();

            int gateId;
            // Any event other than Close falls through to SetRestart, and the gates are polled
            // again on the next pass.
            switch ((GenericStateEvents)(gateId = _eventGates.GetFirstGateIdAndReset()))
            {
                case GenericStateEvents.Close:
                    // ".." relative to the states guid targets the parent state.
                    relativeTarget.SetPath(false, Presentation.StatesGuid, "..");
                    yield return status.SetReturn(relativeTarget);
                    yield return status.SetBreak();
                    break;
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

            // GetSceneByName gives an invalid scene when no loaded scene has that name, so the
            // check keeps Exit from unloading a scene that is not there.
            Scene scene = SceneManager.GetSceneByName(SceneName);

            if (scene.IsValid() && scene.isLoaded)
            {
                status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(SceneName));
            }
            
            var context = _contextRepo.HasContext<MainMenuContext>() ? _contextRepo.GetContext<MainMenuContext>() : null;
            // The menu is shown again only if the top bar was visible at Preload; otherwise it
            // stays hidden.
            if(context != null && _showTopBar) context.SetMainMenuVisible(true);

            break;
        }

        yield return status.SetBreak();
    }
}
