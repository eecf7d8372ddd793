using System;
using System.Collections.Generic;
using UnityEngine;

namespace MTGPQ.Service
{
  public abstract class KillSwitchServiceBase : MonoBehaviour, IService, IKillSwitchService
  {
    private DateTime _lastCheck;

    public DateTime LastCheck
    {
      get { return _lastCheck; }
    }

    public abstract IEnumerator<IServiceRequestStatus> KillSwitch();

    public IServiceRequestFactory KillSwitchFactory()
    {
      return ServiceRequestFactory.CreateFactory(KillSwitch);
    }

    protected void SetLastCheckNow()
    {
      _lastCheck = DateTime.UtcNow;
    }
  }
}
