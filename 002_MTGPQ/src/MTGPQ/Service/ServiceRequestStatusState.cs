/*
 * Lists the request states Active, Success, Error and UserCanceled, with Active at zero.
 */
namespace MTGPQ.Service
{
  public enum ServiceRequestStatusState
  {
    Active,
    Success,
    Error,
    UserCanceled,
  }
}
