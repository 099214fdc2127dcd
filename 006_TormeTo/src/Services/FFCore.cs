using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;

namespace TormeTo.Services
{
    /// <summary>Writes of the report layer that go through a CrudService.</summary>
    public static class FFCore
    {
        /// <summary>
        /// Inserts the items into the collection named after their type, each with the given
        /// properties only.
        /// </summary>
        public static void InsertAll<T>(List<string> props, CrudService crudService, List<T> items)
        {
            crudService.insertMany(typeof(T).Name, items.Select(item =>
            {
                var all = item.ToBsonDocument();
                return new BsonDocument(all.Elements.Where(e => props.Contains(e.Name)));
            }));
        }
    }
}
