/*
 * Repository for commission image records that adds bulk update and delete.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;
using System.Data.Entity;

namespace TormeTo.Repositories
{
    public class FFCommissionImageRepository: RepositoryBase<FFCommissionImage>, IFFCommissionImageRepository
    {
        public FFCommissionImageRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }

        /// <summary>
        /// Both methods pass the whole list to DataContext's bulk operations in one call, not
        /// entity by entity.
        /// </summary>
        public void BulkUpdate(List<FFCommissionImage> data)
        {
            DataContext.BulkUpdate(data);
        }

        public void BulkDelete(List<FFCommissionImage> data)
        {
            DataContext.BulkDelete(data);
        }
    }
}
