// Stand-in for the vendor's central server: the HttpListener loop and one request as the handlers see it.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;

namespace CentralServerStandIn
{
    public class Server
    {
        readonly HttpListener listener = new HttpListener();
        public int Port { get; }
        public Store Store { get; }
        readonly Dictionary<string, Func<Call, object>> routes;
        /// <summary>The web app (006) that serves the Action API endpoints it holds, which the central
        /// server (itself an instance of that web app) answers; null: they get 404.</summary>
        public string WebApp { get; set; }

        public Server(int port, string folder)
        {
            Port = port;
            Store = new Store(folder);
            routes = Routes.Table(Store);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Prefixes.Add("http://localhost:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    ThreadPool.QueueUserWorkItem(_ => Handle(context));
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        /// <summary>The route key of a path: its segments in lower case, empty ones dropped
        /// (the callers join "…/" and "/Api/…").</summary>
        public static string RouteKey(string path)
        {
            return string.Join("/", path.Split('/').Where(s => s.Length > 0)).ToLowerInvariant();
        }

        void Handle(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                var call = new Call(context.Request);
                Func<Call, object> handler;
                object answer = routes.TryGetValue(RouteKey(call.Path), out handler)
                    ? handler(call)
                    : Store.ReadFile(Uri.UnescapeDataString(call.Path));
                if (answer == null && WebApp != null && RouteKey(call.Path).StartsWith("api/action/"))
                {
                    Forward(context.Request, call, response);
                    return;
                }
                if (answer == null)
                {
                    response.StatusCode = 404;
                    answer = "not found";
                }
                else if (answer is Failure)
                {
                    response.StatusCode = 400;
                    answer = ((Failure)answer).Message;
                }
                byte[] bytes;
                if (answer is byte[])
                {
                    bytes = (byte[])answer;
                    response.ContentType = "application/octet-stream";
                }
                else if (answer is string)
                {
                    bytes = Encoding.UTF8.GetBytes((string)answer);
                    response.ContentType = "text/plain; charset=utf-8";
                }
                else
                {
                    bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
                    response.ContentType = "application/json; charset=utf-8";
                }
                response.ContentLength64 = bytes.Length;
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            catch (Exception e)
            {
                try
                {
                    response.StatusCode = 500;
                    var bytes = Encoding.UTF8.GetBytes(e.Message);
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                catch (Exception) { }
            }
            finally
            {
                try { response.Close(); } catch (Exception) { }
            }
        }

        /// <summary>Hands the request to the web app and its answer, status and body, back.</summary>
        void Forward(HttpListenerRequest request, Call call, HttpListenerResponse response)
        {
            var forward = (HttpWebRequest)WebRequest.Create(WebApp.TrimEnd('/') + "/" + RouteKey(call.Path) + request.Url.Query);
            forward.Method = request.HttpMethod;
            forward.ContentType = request.ContentType;
            if (forward.Method != "GET")
                using (var body = forward.GetRequestStream())
                    body.Write(call.Body, 0, call.Body.Length);
            HttpWebResponse answer;
            try { answer = (HttpWebResponse)forward.GetResponse(); }
            catch (WebException e) when (e.Response != null) { answer = (HttpWebResponse)e.Response; }
            using (answer)
            {
                response.StatusCode = (int)answer.StatusCode;
                response.ContentType = answer.ContentType;
                answer.GetResponseStream().CopyTo(response.OutputStream);
            }
        }
    }

    /// <summary>An answer the caller gets as HTTP 400 with this text.</summary>
    public class Failure
    {
        public string Message { get; }
        public Failure(string message) { Message = message; }
    }

    /// <summary>One part of a multipart/form-data body.</summary>
    public class Part
    {
        public string Name;
        public string FileName;
        public byte[] Content;
    }

    /// <summary>A request: path, query, body (text, JSON or multipart files) and this server's own address.</summary>
    public class Call
    {
        public string Path { get; }
        public NameValueCollection Query { get; }
        public byte[] Body { get; }
        public string BaseUrl { get; }

        public Call(HttpListenerRequest request)
        {
            Path = request.Url.AbsolutePath;
            Query = HttpUtility.ParseQueryString(request.Url.Query);
            BaseUrl = request.Url.GetLeftPart(UriPartial.Authority) + "/";
            using (var memory = new MemoryStream())
            {
                request.InputStream.CopyTo(memory);
                Body = memory.ToArray();
            }
        }

        public string this[string key] => Query[key] ?? "";

        public string Text => Encoding.UTF8.GetString(Body);

        /// <summary>The parts of a multipart body. The delimiter is read from the body's first
        /// line, so a Content-Type header that lost its boundary still parses.</summary>
        public List<Part> Parts()
        {
            var parts = new List<Part>();
            int lineEnd = IndexOf(Body, Encoding.ASCII.GetBytes("\r\n"), 0);
            if (lineEnd <= 2 || Body[0] != '-' || Body[1] != '-')
                return parts;
            var delimiter = Encoding.ASCII.GetBytes("\r\n" + Encoding.ASCII.GetString(Body, 0, lineEnd));
            int start = lineEnd + 2;
            while (start < Body.Length)
            {
                int end = IndexOf(Body, delimiter, start);
                if (end < 0)
                    break;
                int headerEnd = IndexOf(Body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
                if (headerEnd < 0 || headerEnd > end)
                    break;
                string headers = Encoding.UTF8.GetString(Body, start, headerEnd - start);
                parts.Add(new Part
                {
                    Name = HeaderValue(headers, "name"),
                    FileName = HeaderValue(headers, "filename"),
                    Content = Body.Skip(headerEnd + 4).Take(end - headerEnd - 4).ToArray()
                });
                start = end + delimiter.Length + 2;
            }
            return parts;
        }

        static string HeaderValue(string headers, string key)
        {
            var match = System.Text.RegularExpressions.Regex.Match(headers, "[; ]" + key + "=\"([^\"]*)\"");
            return match.Success ? match.Groups[1].Value : null;
        }

        static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = from; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                    j++;
                if (j == pattern.Length)
                    return i;
            }
            return -1;
        }
    }
}
