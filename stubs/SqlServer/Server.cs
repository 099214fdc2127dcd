// Stand-in for SQL Server: listens on 127.0.0.1, reads TDS messages from each client and hands
// logins, batches, RPC and transaction requests to a Session that runs them on PostgreSQL.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    public class Server
    {
        readonly TcpListener listener;
        public Backend Backend { get; }
        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        public Server(int port, Backend backend)
        {
            Backend = backend;
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient c;
                    try { c = listener.AcceptTcpClient(); } catch { return; }
                    new Thread(() => Serve(c)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop() => listener.Stop();

        static bool ReadFull(Stream s, byte[] b, int n)
        {
            for (int got = 0; got < n;) { int r = s.Read(b, got, n - got); if (r <= 0) return false; got += r; }
            return true;
        }

        /// <summary>Reads one client message (all its packets); null when the client has gone.</summary>
        static byte[] ReadMessage(Stream s, out byte type, out byte status)
        {
            var msg = new MemoryStream(); var h = new byte[8]; type = 0; status = 0;
            do
            {
                if (!ReadFull(s, h, 8)) return null;
                int len = (h[2] << 8) | h[3];
                var body = new byte[len - 8];
                if (!ReadFull(s, body, body.Length)) return null;
                if (msg.Length == 0) { type = h[0]; status = h[1]; }
                msg.Write(body, 0, body.Length);
            } while ((h[1] & 1) == 0);
            return msg.ToArray();
        }

        void Serve(TcpClient client)
        {
            using (client)
            using (var s = client.GetStream())
            {
                Session session = null;
                var w = new TdsWriter();
                int packetSize = 4096;
                try
                {
                    while (true)
                    {
                        var msg = ReadMessage(s, out byte type, out byte status);
                        if (msg == null) return;
                        try
                        {
                            if ((status & 0x08) != 0 && session != null) session.Reset();   // a pooled connection taken again
                            Handle(s, w, msg, type, ref session, ref packetSize);
                        }
                        catch (Exception e) when (!(e is IOException) && !(e is ObjectDisposedException) && !(e is EndOfLogin))
                        {   // a request the stand-in cannot read: an error to the client, and the connection goes on
                            w.Message(true, 50000, 16, e.Message);
                            w.Done(TdsWriter.Error, 0);
                        }
                        catch (EndOfLogin) { w.Flush(s, packetSize); return; }
                        if (!w.IsEmpty) w.Flush(s, packetSize);
                    }
                }
                catch (IOException) { }
                catch (ObjectDisposedException) { }
                finally { session?.Dispose(); }
            }
        }

        class EndOfLogin : Exception { }

        void Handle(Stream s, TdsWriter w, byte[] msg, byte type, ref Session session, ref int packetSize)
        {
            switch (type)
            {
                case Tds.PreLogin:
                    // VERSION, ENCRYPTION = not supported, MARS = off
                    w.W.Write(new byte[] { 0, 0, 16, 0, 6, 1, 0, 22, 0, 1, 4, 0, 23, 0, 1, 0xFF, 13, 0, 0x10, 0, 0, 0, 2, 0 });
                    break;
                case Tds.Login7:
                    {
                        var r = new TdsReader(msg);
                        r.Pos = 8; packetSize = Math.Max(512, Math.Min(32767, r.Int()));
                        r.Pos = 68; int dbOff = r.UShort(), dbLen = r.UShort();
                        r.Pos = dbOff; string db = dbLen > 0 ? r.Unicode(dbLen) : "master";
                        session = new Session(Backend, w);
                        try
                        {
                            session.Use(db, announce: false);
                            w.EnvChange(1, session.Database, "master");
                            w.EnvChange(7, Tds.Collation, new byte[0]);
                            w.EnvChange(2, "us_english", "");
                            w.EnvChange(4, packetSize.ToString(), packetSize.ToString());
                            w.LoginAck();
                            w.Done(0, 0, 0xFD, 0);
                        }
                        catch (Exception e)
                        {
                            w.Message(true, 4060, 11, "Cannot open database \"" + db + "\" requested by the login. " + e.Message);
                            w.Done(TdsWriter.Error, 0, 0xFD, 0);
                            throw new EndOfLogin();
                        }
                        break;
                    }
                case Tds.SqlBatch:
                    {
                        var r = new TdsReader(msg); r.SkipAllHeaders();
                        session.RunBatch(r.Rest());
                        break;
                    }
                case Tds.Rpc:
                    {
                        var r = new TdsReader(msg); r.SkipAllHeaders();
                        session.RunRpc(r);
                        break;
                    }
                case Tds.TransMgr:
                    {
                        var r = new TdsReader(msg); r.SkipAllHeaders();
                        session.RunTransactionRequest(r.UShort());
                        break;
                    }
                case Tds.Attention:
                    w.Done(TdsWriter.Attn, 0);
                    break;
                default:
                    throw new EndOfLogin();
            }
        }
    }
}
