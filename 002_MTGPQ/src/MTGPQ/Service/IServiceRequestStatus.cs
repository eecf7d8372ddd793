/*
 * Reports a service request's state and its error, both read-only.
 */
namespace MTGPQ.Service
{
  public interface IServiceRequestStatus
  {
    ServiceRequestStatusState State { get; }

    ServiceRequestError Error { get; }
  }
}
