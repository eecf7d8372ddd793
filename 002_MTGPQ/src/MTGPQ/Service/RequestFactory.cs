using System;
using System.Collections;
using UnityEngine;

namespace MTGPQ.Service {
    public class RequestFactory : IRequestFactory {

        private readonly Func<IEnumerator> _getRequest;

        private RequestFactory(Func<IEnumerator> getRequest) {
            _getRequest = getRequest;
        }

        public static RequestFactory CreateFactory(Func<IEnumerator> getRequest) {
            return new RequestFactory(getRequest);
        }

        public IEnumerator GetRequest() {
            return _getRequest();
        }
    }
}
