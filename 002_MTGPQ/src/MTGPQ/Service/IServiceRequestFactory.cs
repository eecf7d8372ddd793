/*
 * Produces a ServiceRequest through a single GetServiceRequest method.
 */
namespace MTGPQ.Service
{
  public interface IServiceRequestFactory
  {
    ServiceRequest GetServiceRequest();
  }
}
