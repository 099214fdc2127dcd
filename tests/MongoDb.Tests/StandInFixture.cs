using System;
using MongoDB.Driver;
using MongoDbStandIn;

namespace MongoDb.Tests
{
    /// <summary>The MongoDB stand-in on a free 127.0.0.1 port, with a client on database
    /// "footfallcounter" as the project's MongoConnection reaches it.</summary>
    public sealed class StandIn : IDisposable
    {
        readonly WireServer server;
        readonly MongoClient client;
        public readonly IMongoDatabase Database;

        public StandIn(Action<MongoClientSettings> configure = null)
        {
            server = new WireServer(0, new Store());
            server.Start();
            var settings = MongoClientSettings.FromConnectionString("mongodb://127.0.0.1:" + server.Port);
            configure?.Invoke(settings);
            client = new MongoClient(settings);
            Database = client.GetDatabase("footfallcounter");
        }

        public void Dispose()
        {
            client.Dispose();
            server.Stop();
        }
    }
}
