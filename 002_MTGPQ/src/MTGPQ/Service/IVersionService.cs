using System.Collections.Generic;

namespace MTGPQ.Service
{
  public interface IVersionService : IService
  {
    IEnumerator<IServiceRequestStatus> InitializeVersion();

    IServiceRequestFactory InitializeVersionFactory();
  }
}
