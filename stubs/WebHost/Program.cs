// Stands in for IIS (not a web server of its own): creates the ASP.NET application for a web root
// with ApplicationHost.CreateApplicationHost and, inside that application's domain, answers an
// HttpListener on 127.0.0.1 through a SimpleWorkerRequest subclass.
//
//   mono WebHost.exe <web root> <port>
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WebHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2 || !int.TryParse(args[1], out var port))
            {
                Console.Error.WriteLine("usage: mono WebHost.exe <web root> <port>");
                return 2;
            }
            // As IIS gives it, the application's folder ends with a separator (the code appends names
            // to AppDomain.CurrentDomain.BaseDirectory).
            var root = Path.GetFullPath(args[0]).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // The application's domain loads the host type from the web root's bin folder.
            var bin = Path.Combine(root, "bin");
            Directory.CreateDirectory(bin);
            var self = typeof(Host).Assembly.Location;
            var copy = Path.Combine(bin, Path.GetFileName(self));
            if (!string.Equals(Path.GetFullPath(self), Path.GetFullPath(copy), StringComparison.Ordinal))
                File.Copy(self, copy, true);

            Console.WriteLine("Serving " + root + " on http://127.0.0.1:" + port + "/");
            // As IIS does, a new application domain takes over when ASP.NET shuts one down (for
            // example after web.config or bin/ changes).
            while (true)
            {
                var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", root);
                host.Start(port, root);
                while (IsAlive(host)) Thread.Sleep(200);
            }
        }

        private static bool IsAlive(Host host)
        {
            try { return host.IsListening; }
            catch (AppDomainUnloadedException) { return false; }
            catch (System.Runtime.Remoting.RemotingException) { return false; }
        }
    }

    /// <summary>Lives in the ASP.NET application's domain and hands each request to HttpRuntime.</summary>
    public class Host : MarshalByRefObject, IRegisteredObject
    {
        private HttpListener listener;

        public override object InitializeLifetimeService() => null;

        public bool IsListening => listener.IsListening;

        /// <summary>Called by ASP.NET when it shuts the application down: frees the port.</summary>
        public void Stop(bool immediate)
        {
            listener.Close();
            HostingEnvironment.UnregisterObject(this);
        }

        public void Start(int port, string root)
        {
            HostingEnvironment.RegisterObject(this);
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (HttpListenerException) { break; }
                    catch (ObjectDisposedException) { break; }
                    ThreadPool.QueueUserWorkItem(_ => Serve(context, root));
                }
            }) { IsBackground = true }.Start();
        }

        private static void Serve(HttpListenerContext context, string root)
        {
            try
            {
                HttpRuntime.ProcessRequest(new ListenerWorkerRequest(context, root));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                try { context.Response.StatusCode = 500; context.Response.Close(); } catch { }
            }
        }
    }
}
