/*
 * Wraps an enumerator of typed request statuses so a coroutine can iterate it and stop as soon as
 * the request ends. MoveNext advances the inner sequence and reports false once the new status is
 * Error, Success or UserCanceled, even though the inner enumerator produced a value. Every
 * property reads the inner Current, so they only make sense after at least one MoveNext.
 */
using System.Collections;
using System.Collections.Generic;

namespace MTGPQ.Service.Generic {
    public class ServiceRequest<T> : IEnumerator where T : class {
        private readonly IEnumerator<ServiceRequestStatus<T>> _serviceRequest;

        public ServiceRequest(IEnumerator<ServiceRequestStatus<T>> serviceRequest) {
            _serviceRequest = serviceRequest;
        }

        #region IEnumerator implementation

        /// <summary>
        /// Example: if the inner sequence yields Active, Active, Success, the results are true,
        /// true, false, and Current is left on the Success status for the caller to inspect.
        /// </summary>
        public bool MoveNext() {
            bool moveNext = _serviceRequest.MoveNext();

            bool shouldNotMoveNext = !moveNext;
            if (shouldNotMoveNext == false) {
                // When moveNext is already false, don't bother checking state...
                switch (_serviceRequest.Current.State) {
                    case ServiceRequestStatusState.Error:
                    case ServiceRequestStatusState.Success:
                    case ServiceRequestStatusState.UserCanceled:
                        // If has ended, lets get out right now,
                        return false;
                }
            }

            return moveNext;
        }

        /// <summary>
        /// The wrapped sequence cannot be rewound, so Reset always throws.
        /// </summary>
        public void Reset() {
            throw new System.NotSupportedException();
        }

        public object Current {
            get {
                return _serviceRequest.Current;
            }
        }
        #endregion

        public ServiceRequestStatus<T> Status {
            get {
                return _serviceRequest.Current;
            }
        }

        public void Dispose() {
            _serviceRequest.Dispose();
        }

        public bool HasError {
            get {
                return (_serviceRequest.Current.State == ServiceRequestStatusState.Error);
            }
        }

        public bool HasBeenCanceled {
            get {
                return (_serviceRequest.Current.State == ServiceRequestStatusState.UserCanceled);
            }
        }

        public bool HasSucceeded {
            get {
                return (_serviceRequest.Current.State == ServiceRequestStatusState.Success);
            }
        }

        public ServiceRequestError Error {
            get {
                return _serviceRequest.Current.Error;
            }
        }

        /// <summary>
        /// This is the payload the current status was built with, which is default(T), null for
        /// this class constraint, unless a payload was passed in.
        /// </summary>
        public T Payload {
            get {
                return _serviceRequest.Current.Payload;
            }
        }
    }
}
