/*
 * A generic data-access contract for one entity class T. It covers single-entity add, update,
 * delete and refresh, bulk variants over a sequence, counting, and lookups by ID, predicate,
 * projection, page or included navigation fields. Filters are LINQ expression trees, so an
 * implementation can translate them instead of running them as delegates.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Infrastructure
{
    public interface IRepository <T> where T : class
    {
        void Add(T entity);
        void Delete(T entity);
        void Update(T entity);

        void Delete(Expression<System.Func <T, bool>> where);
        
        void Refresh(T entity);

        void BulkUpdate(IEnumerable<T> data);
        void BulkInsert(IEnumerable<T> data);
        void BulkDelete(IEnumerable<T> data);
        void BulkMerge(IEnumerable<T> data);

        /// <summary>
        /// Count the total availble records
        /// </summary>
        /// <param name="where">Filter</param>
        /// <returns>Total available records</returns>
        int Count(Expression<System.Func <T, bool>> where); 

        /// <summary>
        /// Count the total availble records
        /// </summary>
        /// <returns>Total available records</returns>
        int Count();

        T GetById(long Id);

        T GetById(string Id);

        T Get(Expression<System.Func <T, bool>> where);

        /// <summary>
        /// Gets all the available data
        /// </summary>
        /// <returns>All records in one go</returns>
        IEnumerable<T> GetAll();

        IEnumerable<T> GetMany(Expression<System.Func <T, bool>> where);
        IEnumerable<T> GetManyRaw(Expression<System.Func<T, bool>> @where);

        /// <summary>
        /// Projects matches through selector into TResult. The class constraint keeps TResult a
        /// reference type, so a value type such as int cannot be selected directly.
        /// </summary>
        IEnumerable<TResult> GetMany<TResult>(Expression<System.Func<T, bool>> where, Expression<System.Func<T, TResult>> selector) where TResult : class;
        
        /// <summary>
        /// order receives the filtered query and must return it ordered, for example q =&gt;
        /// q.OrderBy(...).
        /// </summary>
        IEnumerable<T> GetManyPaging(Expression<System.Func <T, bool>> where,System.Func<System.Linq.IQueryable<T>, System.Linq.IOrderedQueryable<T>> order,int skip, int records);

        /// <summary>
        /// Navigation names are plain strings, so a misspelt name is not caught at compile time.
        /// </summary>
        IEnumerable<T> GetManyInclude(Expression<System.Func<T, bool>> where, string field);
        IEnumerable<T> GetManyInclude(Expression<System.Func<T, bool>> where, string field, string field2);
        IEnumerable<T> GetManyInclude(Expression<System.Func<T, bool>> where, string field, string field2, string field3);
    }
}
