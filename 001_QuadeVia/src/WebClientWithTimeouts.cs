// The WebClient the jobs use: Timeout (a TimeSpan) applies to each request and its reads and writes;
// zero, the value before the settings are loaded, leaves the WebClient's own default.
using System;
using System.Net;

namespace QuadeVia
{
    public partial class Service1
    {
        public class WebClientWithTimeouts : WebClient
        {
            public TimeSpan? Timeout { get; set; }

            protected override WebRequest GetWebRequest(Uri address)
            {
                var request = base.GetWebRequest(address);
                if (request != null && Timeout > TimeSpan.Zero)
                {
                    request.Timeout = (int)Timeout.Value.TotalMilliseconds;
                    if (request is HttpWebRequest http)
                        http.ReadWriteTimeout = (int)Timeout.Value.TotalMilliseconds;
                }
                return request;
            }
        }
    }
}
