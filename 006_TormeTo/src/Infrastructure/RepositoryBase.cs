/*
 * Gives generic data access for entity type T over the DbSet of a TormeToContext taken from an
 * IDatabaseFactory. Add, Update and Delete only stage changes in the context; nothing is written
 * until a save runs elsewhere, such as UnitOfWork.Commit, which reaches the same context when it
 * uses the same factory. The query methods either load results into lists or return deferred
 * queries that run when enumerated. The bulk methods hand whole collections to the context's bulk
 * operations.
 */
using TormeTo.Databases;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Infrastructure
{
    public abstract class RepositoryBase<T> where T : class
    {
        /// <summary>
        /// Cached context, filled by the DataContext getter; the constructor sets it, so the
        /// methods that use the field directly find it set.
        /// </summary>
        private TormeToContext dataContext;

        /// <summary>
        /// Inisiasi DbSet
        /// </summary>
        protected readonly IDbSet<T> dbset;

        /// <summary>
        /// Memanggil Database Factory
        /// </summary>
        protected IDatabaseFactory DatabaseFactory
        {
            get;
            private set;
        }

        /// <summary>
        /// Memanggil isi database
        /// </summary>
        protected TormeToContext DataContext
        {
            // Asks the factory only once and then keeps the result.
            get { return dataContext ?? (dataContext = DatabaseFactory.Get()); }
        }

        protected RepositoryBase(IDatabaseFactory databaseFactory)
        {
            // This must run before the next line, because DataContext needs the factory to get the
            // context.
            DatabaseFactory = databaseFactory;
            dbset = DataContext.Set<T>();
        }


        public virtual void Add(T entity)
        {
            dbset.Add(entity);
            // Marks the entity Added so it is inserted on the next save.
            dataContext.Entry(entity).State = System.Data.Entity.EntityState.Added;
        }

        public virtual void Update(T entity)
        {
            // Attaches the entity and marks it Modified, so every mapped property is written on
            // the next save.
            dbset.Attach(entity);
            dataContext.Entry(entity).State = System.Data.Entity.EntityState.Modified;
        }

        public virtual void Delete(T entity)
        {
            dbset.Remove(entity);
        }

        public virtual int Count(Expression<Func<T, bool>> where)
        {
            return dbset.Where(where).Count();
        }

        public virtual int Count()
        {
            return dbset.Count();
        }

        public virtual void Delete(Expression<Func<T, bool>> where)
        {
            // Loads each matching row and removes it one at a time, so the next save issues one
            // delete per row.
            IEnumerable<T> objects = dbset.Where(where).AsEnumerable();
            foreach (T obj in objects)
                dbset.Remove(obj);
        }

        public virtual void Refresh(T entity)
        {
            dataContext.Entry(entity).Reload();
        }

        /// <summary>
        /// Mencari 1 dataobject berdasarkan primary key [ID]
        /// </summary>
        public virtual T GetById(long id)
        {
            return dbset.Find(id);
        }

        /// <summary>
        /// Mencari 1 dataobject berdasarkan primary key [ID]
        /// </summary>
        public virtual T GetById(string id)
        {
            return dbset.Find(id);
        }

        /// <summary>
        /// Mencari semua dataobject
        /// </summary>
        public virtual IEnumerable<T> GetAll()
        {
            // Loads the whole table into memory.
            return dbset.ToList();
        }

        /// <summary>
        /// Mencari 1 atau lebih dataobject
        /// </summary>
        public virtual IEnumerable<T> GetMany(Expression<Func<T, bool>> where)
        {
            return dbset.Where(where).ToList();
        }

        public virtual IEnumerable<T> GetManyRaw(Expression<Func<T, bool>> where)
        {
            // The query stays deferred and only runs when enumerated, so the context must still be
            // alive then.
            return dbset.Where(where).AsEnumerable();
        }

        /// <summary>
        /// Mencari 1 atau lebih dataobjec dan field/rows tertentu
        /// </summary>
        public virtual IEnumerable<TResult> GetMany<TResult>(Expression<Func<T, bool>> where, Expression<Func<T, TResult>> selector) where TResult : class
        {
            return dbset.Where(where).Select(selector).ToList();
        }

        /// <summary>
        /// Mencari 1 atau lebih dataobject + Order By + Skip + Take/Limit
        /// </summary>
        public virtual IEnumerable<T> GetManyPaging(Expression<Func<T, bool>> where, System.Func<System.Linq.IQueryable<T>, System.Linq.IOrderedQueryable<T>> order, int skip, int records)
        {
            // A records value of 0 means no limit; for example, skip 20 with records 10 returns
            // rows 21 to 30 of the ordered result, while records 0 returns everything after row
            // 20. The order function is applied before Skip because the query must be ordered
            // before it is paged.
            if (records != 0)
                return order(dbset.Where(where)).Skip(skip).Take(records).ToList<T>();
            else
                return order(dbset.Where(where)).Skip(skip).ToList<T>();
           
        }

        /// <summary>
        /// Mencari 1 dataobject
        /// </summary>
        public T Get(Expression<Func<T, bool>> where)
        {
            // Returns null when no row matches.
            return dbset.Where(where).FirstOrDefault<T>();
        }

        /// <summary>
        /// Mencari 1 atau lebih dataobject dilengkapi dengan lazy-load beberapa object
        /// </summary>
        public virtual IEnumerable<T> GetManyInclude(Expression<Func<T, bool>> where, string field)
        {
            // The field string names the navigation path to load eagerly; the result is a deferred
            // query.
            return dbset.Include(field).Where(where);
        }

        /// <summary>
        /// Mencari 1 atau lebih dataobject dilengkapi dengan lazy-load beberapa object
        /// </summary>
        public virtual IEnumerable<T> GetManyInclude(Expression<Func<T, bool>> where, string field, string field2)
        {
            return dbset.Include(field).Include(field2).Where(where);
        }

        //Taking 3 params.
        public virtual IEnumerable<T> GetManyInclude(Expression<Func<T, bool>> where, string field, string field2, string field3)
        {
            return dbset.Include(field).Include(field2).Include(field3).Where(where);
        }

        /// <summary>
        /// fast bulk insert, update, merge, and delete with SQLBULK
        /// </summary>
        public virtual void BulkUpdate(IEnumerable<T> data)
        {
            // Hands the whole collection to the context's bulk operation in one call; the DbSet
            // and change tracking are not used here.
            dataContext.BulkUpdate(data);
        }

        public virtual void BulkInsert(IEnumerable<T> data)
        {
            dataContext.BulkInsert(data);
        }

        public virtual void BulkDelete(IEnumerable<T> data)
        {
            dataContext.BulkDelete(data);
        }

        public virtual void BulkMerge(IEnumerable<T> data)
        {
            dataContext.BulkMerge(data);
        }
    }
}
