// Stand-in for a MongoDB server: reads OP_MSG and OP_QUERY messages from the driver on
// 127.0.0.1 and answers them with OP_MSG and OP_REPLY.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;

namespace MongoDbStandIn
{
    public class WireServer
    {
        const int OpReply = 1, OpQuery = 2004, OpMsg = 2013;
        const uint ChecksumPresent = 1, MoreToCome = 2;

        readonly TcpListener listener;
        readonly Commands commands;
        int lastRequestId, lastConnectionId;

        public WireServer(int port, Store store)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            commands = new Commands(store);
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public void Start()
        {
            listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        public void Stop() { listener.Stop(); }

        void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                int connectionId = Interlocked.Increment(ref lastConnectionId);
                new Thread(() => Serve(client, connectionId)) { IsBackground = true }.Start();
            }
        }

        void Serve(TcpClient client, int connectionId)
        {
            using (client)
            {
                client.NoDelay = true;
                var stream = client.GetStream();
                var header = new byte[16];
                try
                {
                    while (ReadExact(stream, header, 16))
                    {
                        int length = BitConverter.ToInt32(header, 0);
                        int requestId = BitConverter.ToInt32(header, 4);
                        int opCode = BitConverter.ToInt32(header, 12);
                        var body = new byte[length - 16];
                        if (!ReadExact(stream, body, body.Length)) return;
                        byte[] reply;
                        if (opCode == OpMsg) reply = HandleMsg(body, requestId, connectionId);
                        else if (opCode == OpQuery) reply = HandleQuery(body, requestId, connectionId);
                        else return; // no other opcode is spoken here: the connection is closed
                        if (reply != null) stream.Write(reply, 0, reply.Length);
                    }
                }
                catch (IOException) { }
                catch (ObjectDisposedException) { }
            }
        }

        static bool ReadExact(Stream stream, byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0) return false;
                read += n;
            }
            return true;
        }

        static BsonDocument ReadDocument(byte[] body, int pos, out int size)
        {
            size = BitConverter.ToInt32(body, pos);
            using (var ms = new MemoryStream(body, pos, size))
                return BsonSerializer.Deserialize<BsonDocument>(ms);
        }

        static string ReadCString(byte[] body, ref int pos)
        {
            int end = Array.IndexOf(body, (byte)0, pos);
            var s = Encoding.UTF8.GetString(body, pos, end - pos);
            pos = end + 1;
            return s;
        }

        /// <summary>OP_MSG: flag bits, a body section (kind 0) and document sequences (kind 1),
        /// which join the command as arrays under their identifiers.</summary>
        byte[] HandleMsg(byte[] body, int requestId, int connectionId)
        {
            uint flags = BitConverter.ToUInt32(body, 0);
            int end = body.Length - ((flags & ChecksumPresent) != 0 ? 4 : 0);
            int pos = 4, size;
            BsonDocument command = null;
            var sequences = new List<KeyValuePair<string, BsonArray>>();
            while (pos < end)
            {
                byte kind = body[pos++];
                if (kind == 0)
                {
                    command = ReadDocument(body, pos, out size);
                    pos += size;
                }
                else
                {
                    int stop = pos + BitConverter.ToInt32(body, pos);
                    int p = pos + 4;
                    var id = ReadCString(body, ref p);
                    var docs = new BsonArray();
                    while (p < stop)
                    {
                        docs.Add(ReadDocument(body, p, out size));
                        p += size;
                    }
                    sequences.Add(new KeyValuePair<string, BsonArray>(id, docs));
                    pos = stop;
                }
            }
            foreach (var s in sequences) command[s.Key] = s.Value;
            var result = commands.Run(command.GetValue("$db", "admin").AsString, command, connectionId);
            if ((flags & MoreToCome) != 0) return null;
            var doc = result.ToBson();
            var reply = new byte[16 + 4 + 1 + doc.Length];
            WriteHeader(reply, requestId, OpMsg);
            reply[20] = 0;
            Buffer.BlockCopy(doc, 0, reply, 21, doc.Length);
            return reply;
        }

        /// <summary>OP_QUERY, which the driver sends for its first handshake: only commands on
        /// "database.$cmd" are answered, with one OP_REPLY document.</summary>
        byte[] HandleQuery(byte[] body, int requestId, int connectionId)
        {
            int pos = 4, size;
            var fullName = ReadCString(body, ref pos);
            pos += 8; // numberToSkip, numberToReturn
            var query = ReadDocument(body, pos, out size);
            if (query.Contains("$query")) query = query["$query"].AsBsonDocument;
            var dot = fullName.IndexOf('.');
            BsonDocument result = fullName.Substring(dot + 1) == "$cmd"
                ? commands.Run(fullName.Substring(0, dot), query, connectionId)
                : Commands.Error(2, "BadValue", "OP_QUERY is answered only for commands");
            var doc = result.ToBson();
            var reply = new byte[16 + 20 + doc.Length];
            WriteHeader(reply, requestId, OpReply);
            BitConverter.GetBytes(1).CopyTo(reply, 32); // numberReturned; flags, cursor id and startingFrom stay 0
            Buffer.BlockCopy(doc, 0, reply, 36, doc.Length);
            return reply;
        }

        void WriteHeader(byte[] reply, int responseTo, int opCode)
        {
            BitConverter.GetBytes(reply.Length).CopyTo(reply, 0);
            BitConverter.GetBytes(Interlocked.Increment(ref lastRequestId)).CopyTo(reply, 4);
            BitConverter.GetBytes(responseTo).CopyTo(reply, 8);
            BitConverter.GetBytes(opCode).CopyTo(reply, 12);
        }
    }
}
