/*
 * Runs a kill switch check that yields request statuses, and exposes the last check time and a
 * request factory.
 */
using System;
using System.Collections.Generic;

namespace MTGPQ.Service
{
  public interface IKillSwitchService : IService
  {
    DateTime LastCheck { get; }

    IEnumerator<IServiceRequestStatus> KillSwitch();

    IServiceRequestFactory KillSwitchFactory();
  }
}
