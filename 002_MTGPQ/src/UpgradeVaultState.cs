using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using MTGPQ.Context;
using MTGPQ.Events;

// The upgrade vault: its boosters, promotions, planeswalkers and subscription plans, opened at the tab given ("Tab")
public class UpgradeVaultState : PresentationStateImplementation
{
    private const string StateName = "UpgradeVault";
    private const string SceneName = "scene_UI_UpgradeVault";

    private EventGates _eventGates = null;
    [SerializeField] private PresentationStateContextRepo _contextRepo = null;
    [SerializeField] private GenericStateEventDispatcher _eventDispatcher = null;
    private UpgradeVaultContext _context = null;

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
            _eventGates.ResetGates();
            yield return status.SetWaitAsyncOperation(SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Additive));

            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> Resolve()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();

            IEnumerator<UpgradeVaultContext> context = _contextRepo.WaitContext<UpgradeVaultContext>();
            yield return status.SetWait(context);
            if (context.Current != null)
            {
                _context = context.Current;

                int tab;
                if (Presentation.ActiveTarget.TryGetData<int>("Tab", out tab))
                {
                    _context.StartingTab = tab;
                }
            }

            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        RelativeTarget relativeTarget = new RelativeTarget();

        while (true)
        {
            yield return status.SetReady();

            int gateId = _eventGates.GetFirstGateIdAndReset();
            if (gateId != -1)
            {
                GenericStateEvents evt = (GenericStateEvents)gateId;
                switch (evt)
                {
                    case GenericStateEvents.Close:
                    case GenericStateEvents.Back:
                        relativeTarget.SetPath(false, Presentation.StatesGuid, "..");
                        break;
                }

                if (relativeTarget.IsSet)
                {
                    yield return status.SetReturn(relativeTarget);

                    relativeTarget = new RelativeTarget();
                }
            }

            yield return status.SetRestart();
        }
    }

    public override IEnumerator<FlowExecutionStatus> GainFocus()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            _context.OnFocusChanged(true);
            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> LoseFocus()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            _context.OnFocusChanged(false);
            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> Exit()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();

            Scene scene = SceneManager.GetSceneByName(SceneName);
            if (scene.IsValid() && scene.isLoaded)
            {
                yield return status.SetWaitAsyncOperation(SceneManager.UnloadSceneAsync(SceneName));
            }

            yield return status.SetBreak();
        }
    }
}
