// Stands in for IIS: one HttpListener request and its response seen as an ASP.NET worker request
// (request line, headers, body; status, response headers with cookies and redirects, body).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WebHost
{
    public class ListenerWorkerRequest : SimpleWorkerRequest
    {
        private readonly HttpListenerContext context;
        private readonly string root;
        private readonly string path;

        public ListenerWorkerRequest(HttpListenerContext context, string root)
            : base("/", root, "", "", TextWriter.Null)
        {
            this.context = context;
            this.root = root;
            path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
        }

        private HttpListenerRequest Request => context.Request;
        private HttpListenerResponse Response => context.Response;

        public override string GetAppPath() => "/";
        public override string GetAppPathTranslated() => root.EndsWith(Path.DirectorySeparatorChar.ToString()) ? root : root + Path.DirectorySeparatorChar;
        public override string GetUriPath() => path;
        public override string GetFilePath() => path;
        public override string GetFilePathTranslated() => MapPath(path);
        public override string GetPathInfo() => "";
        public override string GetRawUrl() => Request.RawUrl;
        public override string GetQueryString() => Request.Url.Query.TrimStart('?');
        public override byte[] GetQueryStringRawBytes() => Encoding.ASCII.GetBytes(GetQueryString());
        public override string GetHttpVerbName() => Request.HttpMethod;
        public override string GetHttpVersion() => "HTTP/" + Request.ProtocolVersion;
        public override string GetProtocol() => "http";
        public override bool IsSecure() => false;
        public override string GetRemoteAddress() => Request.RemoteEndPoint.Address.ToString();
        public override int GetRemotePort() => Request.RemoteEndPoint.Port;
        public override string GetLocalAddress() => Request.LocalEndPoint.Address.ToString();
        public override int GetLocalPort() => Request.LocalEndPoint.Port;
        public override string GetServerName() => Request.Url.Host;

        public override string MapPath(string virtualPath)
        {
            var relative = (virtualPath ?? "").TrimStart('/').Replace('/', Path.DirectorySeparatorChar);
            return Path.Combine(root, relative);
        }

        public override string GetKnownRequestHeader(int index) => Request.Headers[GetKnownRequestHeaderName(index)];

        public override string GetUnknownRequestHeader(string name) => Request.Headers[name];

        public override string[][] GetUnknownRequestHeaders()
        {
            var headers = new List<string[]>();
            foreach (string name in Request.Headers.AllKeys)
                if (GetKnownRequestHeaderIndex(name) < 0)
                    headers.Add(new[] { name, Request.Headers[name] });
            return headers.ToArray();
        }

        public override string GetServerVariable(string name)
        {
            switch (name)
            {
                case "HTTPS": return "off";
                case "SERVER_PROTOCOL": return GetHttpVersion();
                case "HTTP_HOST": return Request.Headers["Host"];
                // As IIS answers; Mono's HttpResponse then leaves the chunking of an answer without a length to HttpListener.
                case "GATEWAY_INTERFACE": return "CGI/1.1";
                default: return base.GetServerVariable(name);
            }
        }

        // Request body, read as ASP.NET asks for it.
        public override byte[] GetPreloadedEntityBody() => null;
        public override bool IsEntireEntityBodyIsPreloaded() => false;
        public override int ReadEntityBody(byte[] buffer, int size) => ReadEntityBody(buffer, 0, size);
        public override int ReadEntityBody(byte[] buffer, int offset, int size) => Request.InputStream.Read(buffer, offset, size);
        public override long GetBytesRead() => 0;

        // Response.
        public override void SendStatus(int statusCode, string statusDescription)
        {
            Response.StatusCode = statusCode;
            if (!string.IsNullOrEmpty(statusDescription)) Response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value) => SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);

        public override void SendUnknownResponseHeader(string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "content-length": Response.ContentLength64 = long.Parse(value); break;
                case "content-type": Response.ContentType = value; break;
                case "location": Response.RedirectLocation = value; break;
                case "connection": Response.KeepAlive = !string.Equals(value, "close", StringComparison.OrdinalIgnoreCase); break;
                case "transfer-encoding":
                case "keep-alive": break;
                default: Response.Headers.Add(name, value); break;
            }
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            if (length > 0) Response.OutputStream.Write(data, 0, length);
        }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (var file = File.OpenRead(filename))
            {
                file.Seek(offset, SeekOrigin.Begin);
                var buffer = new byte[64 * 1024];
                if (length < 0) length = file.Length - offset;
                while (length > 0)
                {
                    int n = file.Read(buffer, 0, (int)Math.Min(buffer.Length, length));
                    if (n <= 0) break;
                    Response.OutputStream.Write(buffer, 0, n);
                    length -= n;
                }
            }
        }

        public override void SendResponseFromFile(IntPtr handle, long offset, long length) =>
            throw new NotSupportedException("files are sent by name");

        public override void FlushResponse(bool finalFlush)
        {
            Response.OutputStream.Flush();
        }

        public override void EndOfRequest()
        {
            Response.Close();
        }

        public override void CloseConnection() => Response.Abort();

        // Called on the request's thread as its handler starts. As ASP.NET on IIS does (Mono's System.Web
        // sets no synchronization context), an async handler's continuations (an action after its await,
        // MVC's end of it) run with the request's HttpContext as HttpContext.Current.
        public override void SetEndOfSendNotification(EndOfSendNotification callback, object extraData) =>
            SynchronizationContext.SetSynchronizationContext(new RequestSynchronizationContext(HttpContext.Current));
    }

    /// <summary>Runs a request's continuations with its HttpContext as HttpContext.Current.</summary>
    public class RequestSynchronizationContext : SynchronizationContext
    {
        private readonly HttpContext http;

        public RequestSynchronizationContext(HttpContext http) { this.http = http; }

        public override SynchronizationContext CreateCopy() => this;

        public override void Post(SendOrPostCallback d, object state) => ThreadPool.QueueUserWorkItem(_ => Send(d, state));

        public override void Send(SendOrPostCallback d, object state)
        {
            var (context, current) = (Current, HttpContext.Current);
            SetSynchronizationContext(this);
            HttpContext.Current = http;
            try { d(state); }
            finally { SetSynchronizationContext(context); HttpContext.Current = current; }
        }
    }
}
