/*
 * Saves the pending changes of a context taken lazily from the factory, either through its Commit
 * method or through its bulk save. With a shared factory, this is the same context that
 * repositories staged their changes on.
 */
using TormeTo.Databases;
using System.Threading.Tasks;

namespace TormeTo.Infrastructure
{
    public class UnitOfWork : IUnitOfWork
    {
        private readonly IDatabaseFactory databasefactory;
        private TormeToContext dataContext;

        protected TormeToContext DataContext
        {
            get { return dataContext ?? (dataContext = databasefactory.Get()); }
        }

        public UnitOfWork(IDatabaseFactory databasefactory)
        {
            this.databasefactory = databasefactory;
        }

        public void Commit()
        {
            DataContext.Commit();
        }

        public void BulkCommit()
        {
            DataContext.BulkSaveChanges();
        }

        public async Task BulkCommitAsync()
        {
            DataContext.BulkSaveChanges();
        }
    }
}
