/*
 * Reads documents from MongoDB. The constructor connects once, using the app-settings connection
 * string when one is set, and each query opens the named collection, filters it with a LINQ
 * predicate and returns every match as a list.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Linq.Expressions;
using MongoDB.Bson;
using MongoDB.Driver;

namespace TormeTo.Services.SpecificService
{
    public class MongoService
    {
        readonly IMongoDatabase database;
        readonly string MongoConnString = ConfigurationManager.AppSettings["MongoConnection"];
        public MongoService()
        {
            // With no configured string, the driver's default client connects to a local server.
            var client = MongoConnString != null ? new MongoClient(MongoConnString) : new MongoClient();
            database = client.GetDatabase("footfallcounter");
        }

        public List<T> GetListFromMongo<T>(string tableName, Expression<Func<T, bool>> where)
        {
            var collection = database.GetCollection<T>(tableName);
            // The driver translates the predicate into a server-side query, and ToList runs it and
            // loads all matches into memory.
            var t = collection.AsQueryable().Where(where).ToList();
            return t;
        }
    }
}
