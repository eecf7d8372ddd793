/*
 * Fetches version data from the backend, relaying each intermediate request status, and fills the
 * version model only on success.
 */
using System.Collections.Generic;
using MTGPQ.Service.Generic;

namespace MTGPQ.Service
{
  public class NetworkVersionService : VersionServiceBase, IService, IVersionService
  {
    public override IEnumerator<IServiceRequestStatus> InitializeVersion()
    {
      ServiceRequest<VersionResponse> request = ApplicationContextProxy.Backend.Version();
      while (request.MoveNext())
        yield return request.Status;
      if (request.HasSucceeded)
        ApplicationContextProxy.VersionModel.Initialize(request.Payload);
      // The final status is yielded even on failure, so callers still receive it.
      yield return request.Status;
    }
  }
}
