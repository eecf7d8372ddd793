using System.Collections.Generic;
using MTGPQ.Service.Generic;
using UnityEngine;

namespace MTGPQ.Service
{
    /// <summary>
    /// Local KS Service
    /// Debug Purpose, bypass remote KS Startup
    /// </summary>
    public class LocalKillSwitchService : KillSwitchServiceBase
    {
        [SerializeField]
        private bool _kill;

        /// <summary>
        /// Kill Switch
        /// </summary>
        /// <returns></returns>
        public override IEnumerator<IServiceRequestStatus> KillSwitch()
        {
            SetLastCheckNow();

            yield return ServiceRequestStatus<KillSwitchStatus>.CreateSuccess(new KillSwitchStatus(_kill ? KillSwitchStatus.State.Down : KillSwitchStatus.State.Up, null));
        }
    }
}
