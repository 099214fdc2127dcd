/*
 * Declares the Miscellaneous repository contract with a list-based bulk update.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public interface IMiscellaneousRepository : IRepository<Miscellaneous>
    {
        void BulkUpdate(List<Miscellaneous> data);
    }
}
