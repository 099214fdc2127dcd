/*
 * Commits pending changes, plainly or in bulk, with an awaitable Task form of bulk.
 */
using System.Data.Entity.Validation;
using System.Threading.Tasks;
using TormeTo.Databases;

namespace TormeTo.Infrastructure
{
    public interface IUnitOfWork
    {
        void Commit();
        void BulkCommit();
        Task BulkCommitAsync();
    }
}
