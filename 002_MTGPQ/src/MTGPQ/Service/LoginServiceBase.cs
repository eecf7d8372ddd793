/*
 * Abstract Unity component that declares the five login coroutines each concrete service must
 * supply. Every coroutine yields IServiceRequestStatus values. For each coroutine there is a
 * factory method that wraps a call to it in a lambda passed to
 * ServiceRequestFactory.CreateFactory. Building a factory therefore starts no login work, because
 * the coroutine is created only when the factory invokes the lambda.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MTGPQ.Service
{
    /// <summary>
    /// A service that provides login service functions with the game's backend.
    /// 
    /// Each service implementation will have unique versions of the functions below.
    /// </summary>
    public abstract class LoginServiceBase : MonoBehaviour, IService, ILoginService
    {
        #region ILoginService implementation

        /// <summary>
        /// Subclasses yield progress statuses while work is pending and end with a success or error
        /// status.
        /// </summary>
        public abstract IEnumerator<IServiceRequestStatus> LoginGuest (string id, string password);
        public abstract IEnumerator<IServiceRequestStatus> LoginFacebook ();
        public abstract IEnumerator<IServiceRequestStatus> Migrate ();
        public abstract IEnumerator<IServiceRequestStatus> RequestGuestId ();
        public abstract IEnumerator<IServiceRequestStatus> GenerateToken ();

        /// <summary>
        /// The closure captures id and password at the moment the factory is built, and later
        /// invocations reuse them.
        /// </summary>
        public IServiceRequestFactory LoginGuestFactory (string id, string password)
        {
            return ServiceRequestFactory.CreateFactory(() => { return LoginGuest (id, password); });
        }

        public IServiceRequestFactory LoginFacebookFactory ()
        {
            return ServiceRequestFactory.CreateFactory(() => { return LoginFacebook(); });
        }

        public IServiceRequestFactory MigrateFactory ()
        {
            return ServiceRequestFactory.CreateFactory(() => { return Migrate(); });
        }

        public IServiceRequestFactory RequestGuestIdFactory ()
        {
            return ServiceRequestFactory.CreateFactory(() => { return RequestGuestId(); });
        }

        public IServiceRequestFactory GenerateTokenFactory ()
        {
            return ServiceRequestFactory.CreateFactory(() => { return GenerateToken(); });
        }

        #endregion
    }
}
