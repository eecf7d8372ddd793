/*
 * Abstract Unity component whose subclasses supply version initialization as a status sequence,
 * which it wraps in a request factory.
 */
using System.Collections.Generic;
using MTGPQ.Service.Generic;

namespace MTGPQ.Service
{
  public abstract class VersionServiceBase : UnityEngine.MonoBehaviour, IService, IVersionService
  {
    public abstract IEnumerator<IServiceRequestStatus> InitializeVersion();

    public IServiceRequestFactory InitializeVersionFactory()
    {
      // The delegate binds this instance's override, so the factory runs the subclass's
      // implementation.
      return ServiceRequestFactory.CreateFactory(new System.Func<IEnumerator<IServiceRequestStatus>>(this.InitializeVersion));
    }
  }
}
