/*
 * Asks the kill-switch service whether play must be blocked. If so, it shows a maintenance popup;
 * if not, it resets static data and runs the version check and the default-system load. Resolve
 * records the decision in _block, and CheckTransition reads that field afterwards to choose its
 * target. When blocked, the target path names KillSwitchState again through the parent; otherwise
 * the target is the parent alone.
 */
using Lorrorio.Unity.Flow;
using Lorrorio.Unity.PresentationManager;
using System.Collections;
using System.Collections.Generic;
using MTGPQ.Service;
using MTGPQ.Service.Generic;
using Lorrorio.Localization;
using MTGPQ.Data;
using Lorrorio.Unity.BuildTools;
using UnityEngine;

public class KillSwitchState : PresentationStateImplementation
{
    [SerializeField]
    private PresentationHostComponent _genericServiceRequestPresentation;
    [SerializeField]
    private PresentationHostComponent _versionCheckPresentation;
    [SerializeField]
    private PresentationHostComponent _loadDefaultSystemPresentation;
    [SerializeField]
    private PresentationHostComponent _genericPopupPresentation;

    /// <summary>
    /// Shared between Resolve and CheckTransition, so Resolve must finish before the transition is
    /// checked in each pass.
    /// </summary>
    private bool _block;

    public override IEnumerator<FlowExecutionStatus> Resolve()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();

            // Clearing the flag first keeps a block from an earlier pass from routing this pass.
            _block = false;

            // The service is looked up through the locator on every pass rather than cached.
            IKillSwitchService service = ApplicationContextProxy.ServiceLocator.Get<IKillSwitchService>();
            IServiceRequestFactory requestFactory = service.KillSwitchFactory();

            IEnumerator<Target> run = RunSubPresentation
                .Create(_genericServiceRequestPresentation)
                .AddParameter("RequestFactory", requestFactory)
                .AddParameter("Text", Localization.GetString("Service_Configuration_KillSwitch"))
                .Run("GenericServiceRequestState");
            yield return status.SetWait(run);

            // This result is typed as ServiceRequestStatus<KillSwitchStatus>, so Payload needs no
            // cast.
            KillSwitchStatus killSwitchStatus = run.Current.GetData<ServiceRequestStatus<KillSwitchStatus>>("ServiceRequestStatus").Payload;
            _block = killSwitchStatus.NeedsBlock();

            if (_block)
            {
                // The popup uses the "ErrorRetry" layout and BuildInfo.KillSwitchTimeout as its
                // timeout. When it finishes, Resolve breaks and CheckTransition routes the flow by
                // the block path.
                IEnumerator<Target> runGenericPopup = RunSubPresentation.Create(_genericPopupPresentation)
                    .AddParameter("Layout", "ErrorRetry")
                    .AddParameter("Desc", "killswitch_maintenance_active")
                    .AddParameter("Timeout", BuildInfo.KillSwitchTimeout)
                    .Run("GenericPopupState");
                yield return status.SetWait(runGenericPopup);
            }
            else
            {
                // Every registered static database and the asset bundle manager are reset before
                // the version check. The version check then runs before the default-system load,
                // so data loads afterwards start from the reset state.
                IList<IDatabase> dbs = ApplicationContextProxy.StaticDatabaseLocator.GetList<IDatabase>();
                for (int i = 0; i < dbs.Count; ++i)
                {
                    dbs[i].Reset();
                }
                ApplicationContextProxy.AssetBundleManager.Reset();

                yield return status.SetWait(
                    RunSubPresentation.Create(_versionCheckPresentation).Run("VersionCheckState")
                    );

                yield return status.SetWait(RunSubPresentation.Create(_loadDefaultSystemPresentation).Run("LoadDefaultSystemState"));
            }

            yield return status.SetBreak();
        }
    }

    public override IEnumerator<FlowExecutionStatus> CheckTransition()
    {
        FlowExecutionStatus status = new FlowExecutionStatus();
        while (true)
        {
            yield return status.SetReady();
            // When blocked, the target is a path that names KillSwitchState again through the
            // parent.
            if (_block)
            {
                RelativeTarget target = new RelativeTarget();
                target.SetPath(false, Presentation.StatesGuid,
                    "..",
                    "~KillSwitchState"
                    );

                yield return status.SetReturn(target);
            }
            else
            {
                RelativeTarget target = new RelativeTarget();
                target.SetPath(false, Presentation.StatesGuid,
                    ".."
                    );

                yield return status.SetReturn(target);
            }

            yield return status.SetBreak();
        }
    }
}
