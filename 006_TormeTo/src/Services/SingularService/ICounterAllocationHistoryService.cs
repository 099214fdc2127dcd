/*
 * Declares the counter allocation history service: predicate lookups, full listing, create, update
 * and delete for records or lists, and asynchronous generation of a history file.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace TormeTo.Services.SingularService
{
    public interface ICounterAllocationHistoryService
    {
        CounterAllocationHistory GetCounterAllocationHistory(Expression<Func<CounterAllocationHistory, bool>> where);
        IEnumerable<CounterAllocationHistory> GetAllCounterAllocationHistories();
        IEnumerable<CounterAllocationHistory> GetCounterAllocationHistories(Expression<Func<CounterAllocationHistory, bool>> where);

        /// <summary>
        /// Returns a string, while the list-creating counterpart returns nothing.
        /// </summary>
        string CreateCounterAllocationHistory(CounterAllocationHistory model);
        void CreateCounterAllocationHistoryList(List<CounterAllocationHistory> model);

        void UpdateCounterAllocationHistory(CounterAllocationHistory model);
        void UpdateCounterAllocationHistoryList(List<CounterAllocationHistory> model);

        void DeleteCounterAllocationHistory(CounterAllocationHistory model);

        /// <summary>
        /// Takes no arguments and runs asynchronously, reporting its outcome through a
        /// GenerateCounterAllocationHistoryResponse.
        /// </summary>
        Task<GenerateCounterAllocationHistoryResponse> GenerateCounterAllocationHistoryFile();
    }
}
