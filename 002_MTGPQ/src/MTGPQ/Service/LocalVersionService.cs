/*
 * Fills the version model from an empty VersionResponse without contacting the backend, then
 * reports success in one step.
 */
using System.Collections.Generic;
using MTGPQ.Service.Generic;

namespace MTGPQ.Service
{
  public class LocalVersionService : VersionServiceBase, IService, IVersionService
  {
    public override IEnumerator<IServiceRequestStatus> InitializeVersion()
    {
      ApplicationContextProxy.VersionModel.Initialize(new VersionResponse());
      yield return ServiceRequestStatus.CreateSuccess(null);
    }
  }
}
