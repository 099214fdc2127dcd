/*
 * Keeps a central store of counter allocation history rows and lets a client server replace its
 * own rows there. The getters pass a filter or id straight to the repository. Each create, update
 * and delete method queues its change in the repository and then commits it at once through the
 * unit of work's BulkCommit. ProcessClientServerCounterAllocationHistoryList ties these together:
 * it loads the stored rows for one server, sorts the uploaded list by CounterAllocationHistoryId
 * into rows to insert, update and delete, and runs the three bulk methods in that order, each with
 * its own commit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public class AllCounterAllocationHistoryService : IAllCounterAllocationHistoryService
    {
        private readonly IAllCounterAllocationHistoryRepository allCounterAllocationHistoryRepository;
        private readonly IServerIdentificationService serverIdentificationService;
        /// <summary>
        /// Every write method here ends in BulkCommit on this unit of work, so a change is stored
        /// as soon as the method returns and nothing is batched across calls.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        public AllCounterAllocationHistoryService(IAllCounterAllocationHistoryRepository allCounterAllocationHistoryRepository, IServerIdentificationService serverIdentificationService, IUnitOfWork unitOfWork)
        {
            this.allCounterAllocationHistoryRepository = allCounterAllocationHistoryRepository;
            this.serverIdentificationService = serverIdentificationService;
            this.unitOfWork = unitOfWork;
        }

        public AllCounterAllocationHistory GetAllCounterAllocationHistory(Expression<Func<AllCounterAllocationHistory, bool>> where)
        {
            return allCounterAllocationHistoryRepository.Get(where);
        }
        public AllCounterAllocationHistory GetAllCounterAllocationHistory(long id)
        {
            return allCounterAllocationHistoryRepository.GetById(id);
        }
        public IEnumerable<AllCounterAllocationHistory> GetAllCounterAllocationHistories()
        {
            return allCounterAllocationHistoryRepository.GetAll();
        }

        /// <summary>
        /// Narrows by a filter and passes on what the repository returns, so callers that need a
        /// fixed list call ToList, as the sync method below does.
        /// </summary>
        public IEnumerable<AllCounterAllocationHistory> GetCounterAllocationHistories(Expression<Func<AllCounterAllocationHistory, bool>> where)
        {
            return allCounterAllocationHistoryRepository.GetMany(where);
        }
        /// <summary>
        /// Adds one row and commits right away. The return value is the same on every call, so a
        /// failure shows up only as an exception from Add or the commit.
        /// </summary>
        public string CreateAllCounterAllocationHistory(AllCounterAllocationHistory model)
        {
            allCounterAllocationHistoryRepository.Add(model);

            SaveAllCounterAllocationHistory();
            return "";
        }
        /// <summary>
        /// Inserts the whole list and commits it in one call, using the same BulkCommit that
        /// SaveAllCounterAllocationHistory makes.
        /// </summary>
        public void CreateAllCounterAllocationHistoryList(List<AllCounterAllocationHistory> model)
        {
            allCounterAllocationHistoryRepository.BulkInsert(model);
            unitOfWork.BulkCommit();
        }

        public void UpdateAllCounterAllocationHistory(AllCounterAllocationHistory model)
        {
            allCounterAllocationHistoryRepository.Update(model);
            SaveAllCounterAllocationHistory();
        }

        public void UpdateAllCounterAllocationHistoryList(List<AllCounterAllocationHistory> model)
        {
            allCounterAllocationHistoryRepository.BulkUpdate(model);
            SaveAllCounterAllocationHistory();
        }

        public void DeleteAllCounterAllocationHistory(AllCounterAllocationHistory model)
        {
            allCounterAllocationHistoryRepository.Delete(model);
            SaveAllCounterAllocationHistory();
        }

        public void DeleteAllCounterAllocationHistoryList(List<AllCounterAllocationHistory> model)
        {
            allCounterAllocationHistoryRepository.BulkDelete(model);
            SaveAllCounterAllocationHistory();
        }

        public void SaveAllCounterAllocationHistory()
        {
            unitOfWork.BulkCommit();
        }

        /// <summary>
        /// The work runs on a task started by Task.Factory.StartNew and is awaited, so the database
        /// calls block that task rather than the caller. No exception escapes: each one is caught
        /// inside the task and turned into ErrorMessage. IsSuccessful is set to true only after all
        /// three bulk steps finish.
        /// </summary>
        public async Task<UploadClientServerCounterHistoryListResponse> ProcessClientServerCounterAllocationHistoryList(List<AllCounterAllocationHistory> ClientServerCounterAllocationHistoryList)
        {
            Task<UploadClientServerCounterHistoryListResponse> task = Task.Factory.StartNew(() =>
            {
                UploadClientServerCounterHistoryListResponse result = new UploadClientServerCounterHistoryListResponse();
                try
                {
                    // The first row's ServerGuid picks the server, so the whole upload is treated
                    // as one server's rows. An empty list makes First throw, and the catch turns
                    // that into ErrorMessage.
                    string thisServerGUID = ClientServerCounterAllocationHistoryList.First().ServerGuid;
                    List<long> ClientServerCounterAllocationHistoryIdList = ClientServerCounterAllocationHistoryList.Select(s => s.CounterAllocationHistoryId).ToList();
                    // Only this server's stored rows are loaded, so rows of other servers are
                    // never updated or deleted here.
                    List<AllCounterAllocationHistory> CentralServerCounterAllocationHistoryListGross = GetCounterAllocationHistories(w => w.ServerGuid == thisServerGUID).ToList();
                    List<long> CentralServerCounterAllocationHistoryIdList = CentralServerCounterAllocationHistoryListGross.Select(s => s.CounterAllocationHistoryId).ToList();

                    // The three lists compare ids only. Example: client ids 1, 2, 3 against stored
                    // ids 2, 3, 4 give create 1, update 2 and 3, and delete 4, which leaves the
                    // store holding exactly the client's ids for this server.
                    List<AllCounterAllocationHistory> AllCounterAllocationHistory_create = ClientServerCounterAllocationHistoryList.Where(w => !CentralServerCounterAllocationHistoryIdList.Contains(w.CounterAllocationHistoryId)).ToList();
                    List<AllCounterAllocationHistory> AllCounterAllocationHistory_update = CentralServerCounterAllocationHistoryListGross.Where(w => ClientServerCounterAllocationHistoryIdList.Contains(w.CounterAllocationHistoryId)).ToList();
                    #region Async Not Working. Manual Implementation
                    // Each stored row to update takes every listed field from the client row with
                    // the same id. Find cannot return null, since these rows were picked because
                    // their id is in the client list. If the upload repeats an id, Find uses only
                    // the first copy.
                    AllCounterAllocationHistory_update.ForEach(x =>
                    {
                        x.ServerGuid = (ClientServerCounterAllocationHistoryList.Find(f => f.CounterAllocationHistoryId == x.CounterAllocationHistoryId)).ServerGuid;
                        x.CompanyId = (ClientServerCounterAllocationHistoryList.Find(f => f.CounterAllocationHistoryId == x.CounterAllocationHistoryId)).CompanyId;
                        x.CompanyCode = (ClientServerCounterAllocationHistoryList.Find(f => f.CounterAllocationHistoryId == x.CounterAllocationHistoryId)).CompanyCode;
                        x.CompanyName = (ClientServerCounterAllocationHistoryList.Find(f => f.CounterAllocationHistoryId == x.CounterAllocationHistoryId)).CompanyName;
                        x.CounterAllocationHistoryId = (ClientServerCounterAllocationHistoryList.Find(f => f.CounterAllocationHistoryId == x.CounterAllocationHistoryId)).CounterAllocationHistoryId;
                        x.BranchId = (ClientServerCounterAllocationHistoryList.Find(f => f.CounterAllocationHistoryId == x.CounterAllocationHistoryId)).BranchId;
                        x.BranchCode = (ClientServerCounterAllocationHistoryList.Find(f => f.CounterAllocationHistoryId == x.CounterAllocationHistoryId)).BranchCode;
                        x.BranchName = (ClientServerCounterAllocationHistoryList.Find(f => f.CounterAllocationHistoryId == x.CounterAllocationHistoryId)).BranchName;
                        x.CounterSerial = (ClientServerCounterAllocationHistoryList.Find(f => f.CounterAllocationHistoryId == x.CounterAllocationHistoryId)).CounterSerial;
                        x.CounterCompanySerial = (ClientServerCounterAllocationHistoryList.Find(f => f.CounterAllocationHistoryId == x.CounterAllocationHistoryId)).CounterCompanySerial;
                        x.OccuredDateTime = (ClientServerCounterAllocationHistoryList.Find(f => f.CounterAllocationHistoryId == x.CounterAllocationHistoryId)).OccuredDateTime;
                        x.UserId = (ClientServerCounterAllocationHistoryList.Find(f => f.CounterAllocationHistoryId == x.CounterAllocationHistoryId)).UserId;
                        x.IsMeta = (ClientServerCounterAllocationHistoryList.Find(f => f.CounterAllocationHistoryId == x.CounterAllocationHistoryId)).IsMeta;
                        x.AllocationSource = (ClientServerCounterAllocationHistoryList.Find(f => f.CounterAllocationHistoryId == x.CounterAllocationHistoryId)).AllocationSource;
                    });
                    #endregion
                    // Built from the same id list as the update set, so a stored row is either
                    // updated or deleted, never both.
                    List<AllCounterAllocationHistory> AllCounterAllocationHistory_delete = CentralServerCounterAllocationHistoryListGross.Where(w => !ClientServerCounterAllocationHistoryIdList.Contains(w.CounterAllocationHistoryId)).ToList();

                    #region ALLOCATION_HISTORY - Async Not Working. Manual Implementation
                    // Create, update and delete each commit on their own. If a later step throws,
                    // the earlier steps stay stored and the response carries only the error.
                    CreateAllCounterAllocationHistoryList(AllCounterAllocationHistory_create);
                    UpdateAllCounterAllocationHistoryList(AllCounterAllocationHistory_update);
                    DeleteAllCounterAllocationHistoryList(AllCounterAllocationHistory_delete);
                    #endregion

                    result.IsSuccessful = true;
                }
                catch (Exception ex)
                {
                    result.ErrorMessage = Utility.ProcessExceptionDetails(ex);
                }
                return result;
            });

            return await task;
        }
        
    }
}
