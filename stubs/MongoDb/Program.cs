// Stand-in for a MongoDB server: starts the wire-protocol listener on 127.0.0.1.
using System;
using System.Threading;

namespace MongoDbStandIn
{
    public static class Program
    {
        /// <summary>Usage: mono MongoDb.exe PORT [DATAFILE]. The data file (extended JSON, one
        /// array of documents per "database.collection" key) is read at start and rewritten after
        /// each write.</summary>
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: mono MongoDb.exe PORT [DATAFILE]");
                return 2;
            }
            var server = new WireServer(port, new Store(args.Length > 1 ? args[1] : null));
            server.Start();
            Console.WriteLine("MongoDB stand-in listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
