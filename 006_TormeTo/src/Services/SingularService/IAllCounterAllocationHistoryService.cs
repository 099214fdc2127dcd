/*
 * Declares storage operations for AllCounterAllocationHistory records, each in a single form and a
 * List form. It adds one asynchronous step that takes a list from a client server and answers with
 * an UploadClientServerCounterHistoryListResponse.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace TormeTo.Services.SingularService
{
    public interface IAllCounterAllocationHistoryService
    {
        /// <summary>
        /// Single and many lookups both take an expression predicate, while the parameterless call
        /// returns every record.
        /// </summary>
        AllCounterAllocationHistory GetAllCounterAllocationHistory(Expression<Func<AllCounterAllocationHistory, bool>> where);
        IEnumerable<AllCounterAllocationHistory> GetAllCounterAllocationHistories();
        IEnumerable<AllCounterAllocationHistory> GetCounterAllocationHistories(Expression<Func<AllCounterAllocationHistory, bool>> where);

        /// <summary>
        /// This single create returns a string, while the List create returns nothing.
        /// </summary>
        string CreateAllCounterAllocationHistory(AllCounterAllocationHistory model);
        void CreateAllCounterAllocationHistoryList(List<AllCounterAllocationHistory> model);

        void UpdateAllCounterAllocationHistory(AllCounterAllocationHistory model);
        void UpdateAllCounterAllocationHistoryList(List<AllCounterAllocationHistory> model);

        void DeleteAllCounterAllocationHistory(AllCounterAllocationHistory model);
        void DeleteAllCounterAllocationHistoryList(List<AllCounterAllocationHistory> model);

        /// <summary>
        /// This is the only asynchronous member. The caller must await the task to read the upload
        /// response.
        /// </summary>
        Task<UploadClientServerCounterHistoryListResponse> ProcessClientServerCounterAllocationHistoryList(List<AllCounterAllocationHistory> ClientServerCounterAllocationHistoryList);
    }
}
