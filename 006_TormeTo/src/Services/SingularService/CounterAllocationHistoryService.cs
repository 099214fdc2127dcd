/*
 * Wraps a repository of counter allocation history rows and a unit of work so callers can query,
 * add, update and delete those rows, and can export every row to a text file. Each write passes
 * through the repository and is then flushed with the unit of work's BulkCommit, even for a single
 * row. The export reads all rows, stamps each with this server's GUID, serializes the list and
 * writes it to a file whose name is a UTC timestamp. It returns the file path inside a response
 * object.
 */
using System.Collections.Generic;
using System.Linq;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System.Threading.Tasks;
using System;
using TormeTo.Helper;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public class CounterAllocationHistoryService : ICounterAllocationHistoryService
    {
        private readonly ICounterAllocationHistoryRepository counterAllocationHistoryRepository;
        private readonly IServerIdentificationService serverIdentificationService;
        /// <summary>
        /// Every write in this class, single-row or list, is flushed through BulkCommit on this
        /// unit of work rather than Commit.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;

        public CounterAllocationHistoryService
            (
            ICounterAllocationHistoryRepository counterAllocationHistoryRepository
            , IServerIdentificationService serverIdentificationService
            , IUnitOfWork unitOfWork
            )
        {
            this.counterAllocationHistoryRepository = counterAllocationHistoryRepository;
            this.serverIdentificationService = serverIdentificationService;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Returns one row matching the expression, as resolved by the repository's Get;
        /// GetCounterAllocationHistories below takes the same kind of expression but returns all
        /// matches.
        /// </summary>
        public CounterAllocationHistory GetCounterAllocationHistory(System.Linq.Expressions.Expression<System.Func<CounterAllocationHistory, bool>> where)
        {
            return counterAllocationHistoryRepository.Get(where);
        }

        public CounterAllocationHistory GetCounterAllocationHistory(long id)
        {
            return counterAllocationHistoryRepository.GetById(id);
        }

        public IEnumerable<CounterAllocationHistory> GetAllCounterAllocationHistories()
        {
            return counterAllocationHistoryRepository.GetAll();
        }

        public IEnumerable<CounterAllocationHistory> GetCounterAllocationHistories(System.Linq.Expressions.Expression<System.Func<CounterAllocationHistory, bool>> where)
        {
            return counterAllocationHistoryRepository.GetMany(where);
        }

        /// <summary>
        /// Adds and commits, then returns a constant string, so the return value carries no
        /// outcome; a failure can only surface as an exception.
        /// </summary>
        public string CreateCounterAllocationHistory(CounterAllocationHistory model)
        {
            counterAllocationHistoryRepository.Add(model);
            SaveCounterAllocationHistory();
            return "";
        }

        /// <summary>
        /// Calls BulkCommit directly, which is the same step SaveCounterAllocationHistory performs.
        /// </summary>
        public void CreateCounterAllocationHistoryList(List<CounterAllocationHistory> model)
        {
            counterAllocationHistoryRepository.BulkInsert(model);
            unitOfWork.BulkCommit();
        }

        public void UpdateCounterAllocationHistory(CounterAllocationHistory model)
        {
            counterAllocationHistoryRepository.Update(model);
            SaveCounterAllocationHistory();
        }

        public void UpdateCounterAllocationHistoryList(List<CounterAllocationHistory> model)
        {
            counterAllocationHistoryRepository.BulkUpdate(model);
            SaveCounterAllocationHistory();
        }

        public void DeleteCounterAllocationHistory(CounterAllocationHistory model)
        {
            counterAllocationHistoryRepository.Delete(model);
            SaveCounterAllocationHistory();
        }

        /// <summary>
        /// Builds the export on a thread-pool task and awaits it. Any exception thrown inside the
        /// task faults it, and the await rethrows that exception to the caller, so no response is
        /// returned on failure.
        /// </summary>
        public async Task<GenerateCounterAllocationHistoryResponse> GenerateCounterAllocationHistoryFile()
        {
            Task<GenerateCounterAllocationHistoryResponse> task = Task.Factory.StartNew(() =>
            {
                var resposnse = new GenerateCounterAllocationHistoryResponse();
                var histories = new List<AllCounterAllocationHistory>();
                // The server identity is fetched once and the same GUID is copied onto every
                // exported row, so the file records which server it came from.
                var thisServer = serverIdentificationService.ThisServer();
                // GetAllCounterAllocationHistories returns IEnumerable, so this Select and ToList
                // run in memory over every stored row, with no filtering.
                histories = GetAllCounterAllocationHistories().Select(s => new AllCounterAllocationHistory
                {
                    ServerGuid = thisServer.GUID
                    ,
                    CounterAllocationHistoryId = s.ID
                    ,
                    CompanyId = s.CompanyId
                    ,
                    CompanyCode = s.CompanyCode
                    ,
                    CompanyName = s.CompanyName
                    ,
                    BranchId = s.BranchId
                    ,
                    BranchCode = s.BranchCode
                    ,
                    BranchName = s.BranchName
                    ,
                    CounterSerial = s.CounterSerial
                    ,
                    CounterCompanySerial = s.CounterCompanySerial
                    ,
                    AllocationType = s.AllocationType
                    ,
                    OccuredDateTime = s.OccuredDateTime
                    ,
                    IsMeta = s.IsMeta
                    ,
                    UserId = s.UserId
                    ,
                    AllocationSource = s.AllocationSource
                }
                ).ToList();
                var json = Utility.ConvertModelToString(histories, false);
                // The tag is 14 digits in year, month, day, hour, minute, second order in UTC, and
                // it becomes the file name.
                var tag = DateTime.UtcNow.ToString("yyyyMMddHHmmss");
                // The file goes under the CounterAllocationHistoryList folder below Utility.Root()
                // with a txt extension; the path that WriteToFile returns is what the caller
                // receives.
                string FilePath = Utility.WriteToFile(tag, json, "txt", Utility.Root() + "CounterAllocationHistoryList\\");
                resposnse.CounterAllocationHistoryFilePath = FilePath;
                // IsSuccessful is only set here, after serializing and writing have both returned.
                resposnse.IsSuccessful = true;
                return resposnse;
            });
            return await task;
        }

        /// <summary>
        /// Public, so callers can flush pending work on this unit of work themselves after
        /// repository changes made elsewhere.
        /// </summary>
        public void SaveCounterAllocationHistory()
        {
            unitOfWork.BulkCommit();
        }
    }
}
