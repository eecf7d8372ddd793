/*
 * Non-generic counterpart of the typed request wrapper, built over the status interface, with no
 * Payload. MoveNext advances the inner sequence and returns false once the status reaches Error,
 * Success or UserCanceled, so a loop over this enumerator ends with the final status still in
 * Current. The state and error properties all read that current status and need a prior MoveNext.
 */
using System.Collections;
using System.Collections.Generic;

namespace MTGPQ.Service {
    public class ServiceRequest : IEnumerator {
        private readonly IEnumerator<IServiceRequestStatus> _serviceRequest;

        public ServiceRequest(IEnumerator<IServiceRequestStatus> serviceRequest) {
            _serviceRequest = serviceRequest;
        }

        #region IEnumerator implementation

        /// <summary>
        /// Example: if the inner sequence yields Active and then Error, the calls return true, then
        /// false, and HasError is true afterwards; if the sequence simply runs out, false is
        /// returned without reading Current.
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
        /// Reset is not supported and always throws.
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

        /// <summary>
        /// Current returns the same value, but typed as object; this property keeps the status
        /// interface type.
        /// </summary>
        public IServiceRequestStatus Status {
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
    }
}
