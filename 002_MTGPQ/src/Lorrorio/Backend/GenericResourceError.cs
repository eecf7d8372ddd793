/*
 * Error codes for backend resource requests, each with an explicit value; None is zero, so an
 * unset field reads as no error.
 */
namespace Lorrorio.Backend
{
    public enum GenericResourceError
    {
        None = 0,
        Error = 1,
        Cancel = 2,
        NetworkFailure = 3,
        BackendService = 4,
        NotConnected = 5,
        NotSocialUser = 6,
        SessionExpired = 7,
        ExternalApi = 8,
        InvalidHash = 9,
        InvalidVersion = 10,
    }
}
