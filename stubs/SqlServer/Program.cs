// Stand-in for SQL Server: starts the TDS server on 127.0.0.1.
// Usage: SqlServerStandIn.exe PORT [POSTGRES_CONNECTION_STRING] [STORED_PROCEDURES_FOLDER]
using System;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        public const string DefaultPostgres = "Host=127.0.0.1;Port=5432;Username=postgres;Password=postgres;Pooling=true";

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
            var server = new Server(port, new Backend(args.Length > 1 ? args[1] : DefaultPostgres, args.Length > 2 ? args[2] : null));
            server.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
