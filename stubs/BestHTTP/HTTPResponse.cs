// BestHTTP replacement: the answer of the server to a request (status, body, cookies).
using System.Collections.Generic;
using System.Text;
using BestHTTP.Cookies;

namespace BestHTTP
{
    public class HTTPResponse
    {
        private string _dataAsText;

        public HTTPResponse(int statusCode, string message, byte[] data)
        {
            StatusCode = statusCode;
            Message = message;
            Data = data;
            Cookies = new List<Cookie>();
        }

        public int StatusCode { get; private set; }

        public string Message { get; private set; }

        public bool IsSuccess
        {
            get { return StatusCode >= 200 && StatusCode < 300; }
        }

        public byte[] Data { get; private set; }

        public string DataAsText
        {
            get
            {
                if (Data == null) return string.Empty;
                if (_dataAsText == null) _dataAsText = Encoding.UTF8.GetString(Data);
                return _dataAsText;
            }
        }

        public List<Cookie> Cookies { get; set; }
    }
}
