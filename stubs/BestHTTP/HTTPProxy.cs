// BestHTTP replacement: the address of an HTTP proxy a request goes through.
using System;

namespace BestHTTP
{
    public class HTTPProxy
    {
        public HTTPProxy(Uri address)
        {
            Address = address;
        }

        public Uri Address { get; private set; }
    }
}
