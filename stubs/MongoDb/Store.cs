// Stand-in for a MongoDB server: the collections, kept in memory and optionally in a file.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MongoDB.Bson;
using MongoDB.Bson.IO;

namespace MongoDbStandIn
{
    public class Store
    {
        readonly Dictionary<string, List<BsonDocument>> collections = new Dictionary<string, List<BsonDocument>>();
        readonly string file;

        public Store(string file = null)
        {
            this.file = file;
            if (file == null || !File.Exists(file)) return;
            foreach (var ns in BsonDocument.Parse(File.ReadAllText(file)))
            {
                var docs = collections[ns.Name] = ns.Value.AsBsonArray.Select(d => d.AsBsonDocument).ToList();
                foreach (var doc in docs.Where(d => !d.Contains("_id"))) doc.InsertAt(0, new BsonElement("_id", ObjectId.GenerateNewId()));
            }
        }

        /// <summary>The documents of "database.collection"; a collection comes to be on first use.</summary>
        public List<BsonDocument> Get(string ns)
        {
            List<BsonDocument> docs;
            if (!collections.TryGetValue(ns, out docs)) collections[ns] = docs = new List<BsonDocument>();
            return docs;
        }

        public void Save()
        {
            if (file == null) return;
            var all = new BsonDocument();
            foreach (var c in collections) all[c.Key] = new BsonArray(c.Value);
            File.WriteAllText(file, all.ToJson(new JsonWriterSettings { OutputMode = JsonOutputMode.CanonicalExtendedJson, Indent = true }));
        }
    }
}
