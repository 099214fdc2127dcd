/*
 * Declares the ESLCounterDbm repository contract, adding a bulk update over a list of entities.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface IESLCounterDbmRepository : IRepository<ESLCounterDbm>
    {
        void BulkUpdate(List<ESLCounterDbm> data);
    }
}
