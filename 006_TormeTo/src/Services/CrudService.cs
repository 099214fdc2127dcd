using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web.Mvc;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Conventions;
using MongoDB.Driver;

namespace TormeTo.Services
{
    /// <summary>
    /// Reads and writes documents of the report layer in MongoDB (the "MongoConnection" setting,
    /// database footfallcounter), one collection per document type, named by the caller.
    /// </summary>
    public class CrudService
    {
        static CrudService()
        {
            // The report documents carry the server's _id, which their classes do not hold.
            ConventionRegistry.Register("TormeTo report documents", new ConventionPack { new IgnoreExtraElementsConvention(true) }, t => t.Namespace != null && t.Namespace.StartsWith("TormeTo"));
        }

        private static readonly string connection = ConfigurationManager.AppSettings["MongoConnection"];
        private readonly IMongoDatabase database;
        private readonly bool useResolver;

        /// <summary>useResolver: whether resolveType may hand out the services the app registers.</summary>
        public CrudService(bool useResolver = true)
        {
            this.useResolver = useResolver;
            database = (connection != null ? new MongoClient(connection) : new MongoClient()).GetDatabase("footfallcounter");
        }

        public FilterDefinitionBuilder<T> filterBuilder<T>()
        {
            return Builders<T>.Filter;
        }

        public IFindFluent<T, T> find<T>(string collection, FilterDefinition<T> filter)
        {
            return database.GetCollection<T>(collection).Find(filter);
        }

        public T getFirstOrDefault<T>(string collection, FilterDefinition<T> filter)
        {
            return find(collection, filter).FirstOrDefault();
        }

        public void remove<T>(string collection, FilterDefinition<T> filter)
        {
            database.GetCollection<T>(collection).DeleteMany(filter);
        }

        /// <summary>Each document replaces the one its filter finds, or is inserted.</summary>
        public void upsert<T>(string collection, List<UpsertOneModel<T>> models)
        {
            if (models.Count == 0)
                return;
            database.GetCollection<T>(collection).BulkWrite(models.Select(m => new ReplaceOneModel<T>(m.Filter, m.Document) { IsUpsert = true }));
        }

        public void insertMany(string collection, IEnumerable<BsonDocument> documents)
        {
            var list = documents.ToList();
            if (list.Count > 0)
                database.GetCollection<BsonDocument>(collection).InsertMany(list);
        }

        /// <summary>The app's registered instance of the type, or null.</summary>
        public object resolveType(Type type)
        {
            if (!useResolver)
                return null;
            try
            {
                return DependencyResolver.Current.GetService(type);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
