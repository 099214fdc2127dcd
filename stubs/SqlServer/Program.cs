// Stand-in for SQL Server: starts the TDS server on 127.0.0.1.
// Usage: SqlServerStandIn.exe PORT [POSTGRES_CONNECTION_STRING] [STORED_PROCEDURES_FOLDER]
// (the folder defaults to 006_TormeTo/src/App_Data/StoredProcedures above the program)
using System;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        public const string DefaultPostgres = "Host=127.0.0.1;Port=5432;Username=postgres;Password=postgres;Pooling=true";

        /// <summary>006's StoredProcedures folder, looked for upwards from the program's folder.</summary>
        static string FindProcedures()
        {
            for (var d = AppDomain.CurrentDomain.BaseDirectory; d != null; d = System.IO.Path.GetDirectoryName(d.TrimEnd('/', '\\')))
            {
                var p = System.IO.Path.Combine(d, "006_TormeTo", "src", "App_Data", "StoredProcedures");
                if (System.IO.Directory.Exists(p)) return p;
            }
            return null;
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
            var server = new Server(port, new Backend(args.Length > 1 ? args[1] : DefaultPostgres, args.Length > 2 ? args[2] : FindProcedures()));
            server.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
