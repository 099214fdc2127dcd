/*
 * Reads and writes a branch's weekly operating-hour rows through the repository, and commits each
 * write through the shared unit of work. Bulk creation also writes an archive copy of every
 * inserted row through the archive service, converting each model with ParseTo. Read methods do
 * one of three things: return the repository's view models as given, sort them by start time, or
 * build view models themselves with the times formatted as 24-hour text.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.Helper;


namespace TormeTo.Services.SingularService
{
    public class FFBranchOperatingHourService: IFFBranchOperatingHourService
    {
        private readonly IFFBranchOperatingHourRepository ffBranchOperatingHourRepository;
        private readonly IBranchOperatingHourArchiveService ffBranchOperatingHourArchiveService;
        /// <summary>
        /// Commit point for every write here; SaveFFBranchOperatingHour is just this commit.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;

        
        public FFBranchOperatingHourService(IFFBranchOperatingHourRepository ffBranchOperatingHourRepository, IBranchOperatingHourArchiveService ffBranchOperatingHourArchiveService, IUnitOfWork unitOfWork)
        {
            this.ffBranchOperatingHourRepository = ffBranchOperatingHourRepository;
            this.ffBranchOperatingHourArchiveService = ffBranchOperatingHourArchiveService;
            this.unitOfWork = unitOfWork;
        }

        public List<FFBranchOperatingHour> GetBranchOperatingHour(Expression<Func<FFBranchOperatingHour, bool>> where)
        {
            return ffBranchOperatingHourRepository.GetMany(where).ToList();

        }

        public List<FFBranchOperatingHourViewModel> GetStoreOperatingHour(long branchId)
        {
            return ffBranchOperatingHourRepository.GetBranchOperatingHourByBranchId(branchId);
        }

        public List<FFBranchOperatingHourViewModel> GetStoreOperatingHours(List<long> branchIds)
        {
            return ffBranchOperatingHourRepository.GetBranchOperatingHourByBranchIds(branchIds);
        }

        public void CreateBranchOperatingHourBulk(List<FFBranchOperatingHour> models)
        {
            // The archive write runs only after the live rows are committed, so if Commit throws,
            // no archive rows are sent.
            ffBranchOperatingHourRepository.BulkInsert(models);
            SaveFFBranchOperatingHour();

            ffBranchOperatingHourArchiveService.BulkInsert(models.Select(x => x.ParseTo<FFBranchOperatingHourArchive>()));
        }

        public void DeleteBranchOperatingHours(long id)
        {
            // The argument is matched against BranchId, not the row ID, so every hour row of that
            // branch is removed in one call.
            ffBranchOperatingHourRepository.Delete(w=>w.BranchId==id);
            SaveFFBranchOperatingHour();
        }

        public List<FFBranchOperatingHourViewModel> GetCompanyBranchOperatingHourList(List<long> branchIDList)
        {
                  // Each matching row becomes a view model whose text times use "HH:mm" on a
                  // 24-hour clock, so a 17:05 end becomes "17:05". hasSetOptHour is true for every
                  // row because each one came from a stored record. An empty id list matches
                  // nothing and yields an empty list.
                  return ffBranchOperatingHourRepository.GetMany(g => branchIDList.Contains(g.BranchId)).Select(s=> new FFBranchOperatingHourViewModel    
                  {
                        ID=s.ID,
                        StartTime = s.StartTime,
                        EndTime=s.EndTime,
                        Day=s.Day,
                        BranchId=s.BranchId,
                        StringStartTime=s.StartTime.ToString("HH:mm"),
                        StringEndTime=s.EndTime.ToString("HH:mm"),
                        hasSetOptHour=true,
                        isDayOff=s.isDayOff
                  }).ToList();

        }

        public void SaveFFBranchOperatingHour()
        {
            unitOfWork.Commit();
        }

        public List<FFBranchOperatingHourViewModel> GetBranchOperatingHourByBranchId(long branchId)
        {
            // Same repository call as GetStoreOperatingHour, but the result is sorted by StartTime
            // ascending before it is returned.
            return ffBranchOperatingHourRepository.GetBranchOperatingHourByBranchId(branchId).OrderBy(x => x.StartTime).ToList();
        }

    }
}
