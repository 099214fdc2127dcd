using System;
using System.Net.Sockets;
using System.Threading;
using SqlServerStandIn;

namespace TormeTo.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in on the fixed port the test's App.config names, waiting while
    /// another run of these tests still holds it.
    /// </summary>
    static class StandInServer
    {
        public static Server Start(int port)
        {
            for (var tries = 0; ; tries++)
            {
                var server = new Server(port, new Backend(SqlServerStandIn.Program.DefaultPostgres, null));
                try
                {
                    server.Start();
                    return server;
                }
                catch (SocketException) when (tries < 120)
                {
                    Thread.Sleep(1000);
                }
            }
        }
    }
}
