/*
 * A presentation state for the integration test flow whose two iterators never finish. Resolve
 * alternates ready and break on one reused status, and CheckTransition alternates ready and
 * restart, one per step.
 */
using System.Collections.Generic;
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using UnityEngine;

public class IntegrationTestsState : PresentationStateImplementation
{
    [SerializeField] private PresentationHostComponent _configurationPresentation;

    public override IEnumerator<FlowExecutionStatus> Resolve()
    {
        var status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();

            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        var status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();
            yield return status.SetRestart();
        }
    }
}
