using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using MongoDB.Bson;
using MongoDB.Driver;

namespace TormeTo.Helper
{
    /// <summary>
    /// Reads the analytics the site health-check jobs keep in MongoDB (database "footfallcounter"):
    /// documents of a collection, each holding a key and its value.
    /// </summary>
    public class HCManager
    {
        private readonly IMongoDatabase database = (ConfigurationManager.AppSettings["MongoConnection"] != null
            ? new MongoClient(ConfigurationManager.AppSettings["MongoConnection"]) : new MongoClient()).GetDatabase("footfallcounter");

        /// <summary>The values stored under key in the collection, each paired with its key.</summary>
        public List<KeyValuePair<string, BsonValue>> LoadAnalyticsData(string key, string collectionName)
        {
            return database.GetCollection<BsonDocument>(collectionName).Find(Builders<BsonDocument>.Filter.Eq("key", key)).ToList()
                .Select(d => new KeyValuePair<string, BsonValue>(key, d.GetValue("value", BsonNull.Value))).ToList();
        }
    }
}
