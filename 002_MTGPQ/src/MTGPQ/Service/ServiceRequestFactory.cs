using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace MTGPQ.Service {
    public class ServiceRequestFactory : IRequestFactory, IServiceRequestFactory {

        private readonly Func<IEnumerator<IServiceRequestStatus>> _getRequest;

        private ServiceRequestFactory(Func<IEnumerator<IServiceRequestStatus>> getRequest) {
            _getRequest = getRequest;
        }

        public static ServiceRequestFactory CreateFactory(Func<IEnumerator<IServiceRequestStatus>> getRequest) {
            return new ServiceRequestFactory(getRequest);
        }

        public IEnumerator GetRequest() {
            return _getRequest();
        }

        public ServiceRequest GetServiceRequest() {
            return new ServiceRequest(_getRequest());
        }
    }
}
