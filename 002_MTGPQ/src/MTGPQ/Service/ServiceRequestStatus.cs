namespace MTGPQ.Service {
    public class ServiceRequestStatus : IServiceRequestStatus {
        public const string ParameterName = "ServiceRequestStatus";

        public static readonly ServiceRequestStatus Active = new ServiceRequestStatus(ServiceRequestStatusState.Active);
        public static readonly ServiceRequestStatus Success = new ServiceRequestStatus(ServiceRequestStatusState.Success);
        public static readonly ServiceRequestStatus UserCanceld = new ServiceRequestStatus(ServiceRequestStatusState.UserCanceled);

        private readonly ServiceRequestStatusState _state;
        private readonly ServiceRequestError _error;

        public ServiceRequestStatus(ServiceRequestStatusState state, object payload = null, ServiceRequestError error = null) {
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

        public object Payload {
            get; private set;
        }

        public bool IsActive {
            get {
                return (_state == ServiceRequestStatusState.Active);
            }
        }

        // Factories

        public static ServiceRequestStatus CreateSuccess(object payload) {
            return new ServiceRequestStatus(ServiceRequestStatusState.Success, payload);
        }

        public static ServiceRequestStatus CreateError(ServiceRequestError error) {
            return new ServiceRequestStatus(ServiceRequestStatusState.Error, error: error);
        }

        // An error the client shows with its own message (often a localization key).
        public static ServiceRequestStatus CreateError(string clientErrorMessage) {
            return CreateError(new ServiceRequestError(clientErrorMessage));
        }

        // A server error shown to the player with a message of the client's own.
        public static ServiceRequestStatus CreateError(ServiceRequestError error, string clientErrorMessage) {
            return CreateError(new ServiceRequestError(error.Route, error.StatusCode, error.StatusMessage, clientErrorMessage));
        }

        public static ServiceRequestStatus CreateUserCanceled() {
            return new ServiceRequestStatus(ServiceRequestStatusState.UserCanceled);
        }
    }
}
