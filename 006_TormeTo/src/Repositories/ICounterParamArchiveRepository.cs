/*
 * Declares the CounterParamArchive repository contract, adding a bulk update that takes a list of
 * archive entities.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface ICounterParamArchiveRepository : IRepository<CounterParamArchive>//v2.6.9
    {
        void BulkUpdate(List<CounterParamArchive> data);
    }
}
