using MongoDB.Driver;

namespace TormeTo.Services
{
    /// <summary>A document to write in place of the one its filter finds (CrudService.upsert).</summary>
    public class UpsertOneModel<T>
    {
        public UpsertOneModel(FilterDefinition<T> filter, T document)
        {
            Filter = filter;
            Document = document;
        }

        public FilterDefinition<T> Filter { get; }
        public T Document { get; }
    }
}
