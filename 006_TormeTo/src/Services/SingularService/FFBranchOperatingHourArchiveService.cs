/*
 * Stores and reads archived branch operating hours. BulkInsert replaces a branch's archived hours
 * for one day: it deletes the existing rows for that branch and day, inserts the new set, and
 * commits once. The two GetBranchOperatingHourVM overloads project stored rows for one branch or
 * for a list of branches into view models.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.Services.SingularService
{
    public class FFBranchOperatingHourArchiveService : IBranchOperatingHourArchiveService
    {
        private readonly IBranchOperatingHourArchiveRepository repository;
        private readonly IUnitOfWork unitOfWork;
        public FFBranchOperatingHourArchiveService(IBranchOperatingHourArchiveRepository repository, IUnitOfWork unitOfWork)
        {
            this.repository = repository;
            this.unitOfWork = unitOfWork;
        }
        /// <summary>
        /// The first element supplies the branch and the day whose records are replaced; later
        /// items with a different branch or day do not widen that deletion.
        /// </summary>
        public void BulkInsert(IEnumerable<FFBranchOperatingHourArchive> archive)
        {
            var BranchId = archive.FirstOrDefault().BranchId;
            var ArchiveStartDate = archive.FirstOrDefault().StartTime.Date;

            // Loads all archives for the branch, then narrows them to the day using
            // StartTime.Date, so the time of day is ignored.
            var ExistArchives = this.repository.GetMany(x => x.BranchId == BranchId);

            var ExistArchivesOnDate = ExistArchives.Where(x => x.StartTime.Date == ArchiveStartDate);

            // Old rows for that day are deleted before the insert, so archiving the same day twice
            // replaces it rather than leaving duplicates.
            if (ExistArchivesOnDate != null && ExistArchivesOnDate.Count() > 0) this.repository.BulkDelete(ExistArchivesOnDate);

            this.repository.BulkInsert(archive);

            // The delete and the insert share this one commit.
            SaveFFBranchOperatingHour();
        }
        public IEnumerable<FFBranchOperatingHourArchive> GetMany(System.Linq.Expressions.Expression<Func<FFBranchOperatingHourArchive, bool>> where)
        {
            return this.repository.GetMany(where);
        }
        public List<FFBranchOperatingHourViewModel> GetBranchOperatingHourVM(long BranchID)
        {
            // Only Day, isDayOff, StartTime, EndTime and BranchId are copied into the view model.
            var BranchOperatingHours = repository.GetMany(x => x.BranchId == BranchID, x => new FFBranchOperatingHourViewModel()
            {
                Day = x.Day,
                isDayOff = x.isDayOff,
                StartTime = x.StartTime,
                EndTime = x.EndTime,
                BranchId = x.BranchId,
            });
            return BranchOperatingHours.ToList();
        }
        public List<FFBranchOperatingHourViewModel> GetBranchOperatingHourVM(List<long> BranchIDs)
        {
            // Same projection as the single-branch overload, matching any branch whose ID is in
            // the list.
            var BranchOperatingHours = repository.GetMany(x => BranchIDs.Contains(x.BranchId), x => new FFBranchOperatingHourViewModel()
            {
                Day = x.Day,
                isDayOff = x.isDayOff,
                StartTime = x.StartTime,
                EndTime = x.EndTime,
                BranchId = x.BranchId,
            });
            return BranchOperatingHours.ToList();
        }
        public void SaveFFBranchOperatingHour()
        {
            unitOfWork.Commit();
        }

    }

}
