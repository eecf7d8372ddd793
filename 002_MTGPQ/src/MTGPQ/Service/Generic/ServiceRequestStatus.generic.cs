/*
 * Describes one step of a service request as a state with an optional payload and an optional
 * error. Data-free states can use the shared static instances, which are shared by every user of
 * the same T. The factories pair Success with a payload, Error with an error object, and
 * UserCanceled with neither.
 */
namespace MTGPQ.Service.Generic {
    public class ServiceRequestStatus<T> : IServiceRequestStatus {
        public static readonly ServiceRequestStatus<T> Active = new ServiceRequestStatus<T>(ServiceRequestStatusState.Active);
        public static readonly ServiceRequestStatus<T> Success = new ServiceRequestStatus<T>(ServiceRequestStatusState.Success);
        public static readonly ServiceRequestStatus<T> UserCanceld = new ServiceRequestStatus<T>(ServiceRequestStatusState.UserCanceled);

        private readonly ServiceRequestStatusState _state;
        private readonly ServiceRequestError _error;

        /// <summary>
        /// Both extras are optional, so a status built with only Active carries default(T) as its
        /// payload and a null error.
        /// </summary>
        public ServiceRequestStatus(ServiceRequestStatusState state, T payload = default(T), ServiceRequestError error = null) {
            _state = state;
            Payload = payload;     
            _error = error;       
        }

        // Accessors
        public ServiceRequestStatusState State {
            get {
                return _state;
            }
        }

        public ServiceRequestError Error {
            get {
                return _error;
            }
        }

        public T Payload {
            // The setter is private and is only called in the constructor, so the payload does not
            // change after construction.
            get; private set;
        }

        /// <summary>
        /// Only Active counts as active, so every other state reads false here.
        /// </summary>
        public bool IsActive {
            get {
                return (_state == ServiceRequestStatusState.Active);
            }
        }

        // Factories

        public static ServiceRequestStatus<T> CreateSuccess(T payload) {
            return new ServiceRequestStatus<T>(ServiceRequestStatusState.Success, payload);
        }

        public static ServiceRequestStatus<T> CreateError(ServiceRequestError error) {
            return new ServiceRequestStatus<T>(ServiceRequestStatusState.Error, error: error);
        }

        public static ServiceRequestStatus<T> CreateUserCanceled() {
            return new ServiceRequestStatus<T>(ServiceRequestStatusState.UserCanceled);
        }
    }
}
