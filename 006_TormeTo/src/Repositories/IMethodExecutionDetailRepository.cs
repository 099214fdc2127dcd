/*
 * Declares the MethodExecutionDetail repository contract with a list-based bulk update.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;


namespace TormeTo.Repositories
{
    public interface IMethodExecutionDetailRepository : IRepository<MethodExecutionDetail>
    {
        void BulkUpdate(List<MethodExecutionDetail> data);
    }
}
