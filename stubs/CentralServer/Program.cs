// Stand-in for the vendor's central server: starts the HTTP listener on 127.0.0.1.
using System;
using System.Threading;

namespace CentralServerStandIn
{
    public static class Program
    {
        /// <summary>Usage: mono CentralServer.exe PORT [FOLDER [WEBAPP_URL]]. Uploaded files are kept under
        /// FOLDER (laid out like the central server's web root) and files found there are served; the
        /// Action API endpoints of no route go on to the web app at WEBAPP_URL when it is given.</summary>
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: mono CentralServer.exe PORT [FOLDER [WEBAPP_URL]]");
                return 2;
            }
            var server = new Server(port, args.Length > 1 ? args[1] : null) { WebApp = args.Length > 2 ? args[2] : null };
            server.Start();
            Console.WriteLine("Central server stand-in listening on http://127.0.0.1:" + port + "/ (files: " + server.Store.Folder + ")");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
