/*
 * Describes a failed request, either with only a client-side message or with a route, status code
 * and status message plus an optional client message. ToString prints all four fields.
 */
using System;

namespace MTGPQ.Service {
    public class ServiceRequestError {

        /// <summary>
        /// With this constructor, Route and StatusMessage stay null and StatusCode stays 0.
        /// </summary>
        public ServiceRequestError(string clientErrorMessage) {
            ClientErrorMessage = clientErrorMessage;
        }

        public ServiceRequestError(string route, int statusCode, string statusMessage, string clientErrorMessage = null) {
            Route = route;
            StatusCode = statusCode;
            StatusMessage = statusMessage;
            ClientErrorMessage = clientErrorMessage;            
        }

        public string Route { get; private set; }
        public int StatusCode { get; private set; }
        public string StatusMessage { get; private set; }
        /// <summary>
        /// Unlike the other properties, this one has a public setter, so the message can be filled
        /// in after the error has been built.
        /// </summary>
        public string ClientErrorMessage { get; set; }
        public override string ToString() {
            return String.Format("[ServiceRequestError: Route={0}, StatusCode={1}, StatusMessage={2}, ClientErrorMessage={3}]", Route, StatusCode, StatusMessage, ClientErrorMessage);
        }
    }
}
