/*
 * Manages date-specific operating hours for branches. It reads through the repository, writes with
 * an immediate commit, and turns a list of entries into a text summary. Single writes commit with
 * Commit and the bulk insert with BulkCommit, while the bulk delete calls neither.
 * generateSpecialOperatingHourString sorts the entries and merges each run of consecutive days
 * that share the same comment, day-off flag, and start and end times into one line.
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


namespace TormeTo.Services.SingularService
{
    public class FFBranchSpecialOperatingHourService: IFFBranchSpecialOperatingHourService
    {
        private readonly IFFBranchSpecialOperatingHourRepository ffBranchSpecialOperatingHourRepository;
        private readonly IUnitOfWork unitOfWork;

        
        public FFBranchSpecialOperatingHourService(IFFBranchSpecialOperatingHourRepository ffBranchSpecialOperatingHourRepository, IUnitOfWork unitOfWork)
        {
            this.ffBranchSpecialOperatingHourRepository = ffBranchSpecialOperatingHourRepository;
            this.unitOfWork = unitOfWork;
        }

        public FFBranchSpecialOperatingHour GetBranchSpecialOperatingHour(Expression<Func<FFBranchSpecialOperatingHour, bool>> where)
        {
            return ffBranchSpecialOperatingHourRepository.Get(where);

        }

        public List<FFBranchSpecialOperatingHourViewModel> GetSiteSpecialOperatingHour(long branchID)
        {
            return ffBranchSpecialOperatingHourRepository.GetBranchSpecialOperatingHourByBranchId(branchID).ToList();
        }

        public List<FFBranchSpecialOperatingHour> GetSiteSpecialOperatingHourList(Expression<Func<FFBranchSpecialOperatingHour, bool>> where)
        {
            return ffBranchSpecialOperatingHourRepository.GetMany(where).ToList();

        }

        public void CreateBranchSpecialOperatingHour(FFBranchSpecialOperatingHour model)
        {
            ffBranchSpecialOperatingHourRepository.Add(model);
            SaveFFBranchSpecialOperatingHour();
        }

        public void CreateBranchSpecialOperatingHourBulk(List<FFBranchSpecialOperatingHour> models)
        {
            ffBranchSpecialOperatingHourRepository.BulkInsert(models);
            SaveFFBranchSpecialOperatingHourBulk();
        }

        public void UpdateBranchSpecialOperatingHour(FFBranchSpecialOperatingHour model)
        {
             ffBranchSpecialOperatingHourRepository.Update(model);
            SaveFFBranchSpecialOperatingHour();
        }

        public void DeleteBranchSpecialOperatingHour(FFBranchSpecialOperatingHour model)
        {
            ffBranchSpecialOperatingHourRepository.Delete(model);
            SaveFFBranchSpecialOperatingHour();
        }

        public void bulkDeleteBranchSpecialOperatingHourID(List<FFBranchSpecialOperatingHour> model)
        {
            // No save method is called here, unlike the other write methods of this class.
            ffBranchSpecialOperatingHourRepository.BulkDelete(model);
        }

        public void SaveFFBranchSpecialOperatingHour()
        {
            unitOfWork.Commit();
        }

        public void SaveFFBranchSpecialOperatingHourBulk()
        {
            unitOfWork.BulkCommit();
        }

        /// <summary>
        /// Builds one line per run in the form "startDate-endDate|Yes or No|HH:mm-HH:mm|comment",
        /// with dates as dd/MM/yyyy and lines joined by "\n". The second field is "Yes" when the
        /// run is not a day off and "No" when it is. An empty list yields an empty string. Example:
        /// entries on days D, D+1 and D+3, all 09:00-17:00 with the same comment, give two lines, D
        /// to D+1 and D+3 to D+3, because D+2 is absent.
        /// </summary>
        public string generateSpecialOperatingHourString(List<FFBranchSpecialOperatingHour> list)
        {
            string result = "";

            //order by site_id, comment and then start_datetime
            list = list.OrderBy(o => o.BranchId).ThenBy(o => o.Comment).ThenBy(o => o.Date).ToList();

            // These DateTime.Now values are placeholders only: startNewRow is true on the first
            // pass, so index 0 overwrites them before any line is written.
            DateTime currentStartDate = DateTime.Now;
            DateTime currentStartTime = DateTime.Now;
            DateTime currentEndTime = DateTime.Now;
            bool currentOff = false;
            string currentComment = "";
            bool startNewRow = true;

            for (int i = 0; i < list.Count; i++)
            {
                // A new run takes its start date, times, day-off flag and comment from the current
                // entry; later entries in the run supply only their date as the end date.
                if (startNewRow)
                {
                    currentStartDate = list[i].Date;
                    currentStartTime = list[i].StartTime;
                    currentEndTime = list[i].EndTime;
                    currentOff = list[i].isDayOff;
                    currentComment = list[i].Comment;
                    startNewRow = false;
                }

                // The last entry always closes the open run, ending it at this entry's date;
                // continue skips the look-ahead below, which would read past the end of the list.
                if (i == (list.Count - 1))
                {
                    result += (result == "" ? "" : "\n") + currentStartDate.ToString("dd/MM/yyyy") + "-" + list[i].Date.ToString("dd/MM/yyyy") + "|" + (currentOff ? "No" : "Yes") + "|" + currentStartTime.ToString("HH:mm") + "-" + currentEndTime.ToString("HH:mm") + "|" + currentComment;
                    continue;
                }

                // The run breaks when the next entry is not exactly one day later, or when it
                // differs in comment, day-off flag, or start or end time. The day check is an
                // exact DateTime comparison, so a differing time-of-day part also breaks the run.
                // Times are compared as "HH:mm" text, so seconds are ignored.
                if (list[i].Date.AddDays(1) != list[(i + 1)].Date 
                    || currentComment != list[(i + 1)].Comment 
                    || currentOff != list[(i + 1)].isDayOff
                    || currentStartTime.ToString("HH:mm") != list[(i + 1)].StartTime.ToString("HH:mm")
                    || currentEndTime.ToString("HH:mm") != list[(i + 1)].EndTime.ToString("HH:mm"))
                {
                    result += (result == "" ? "" : "\n") + currentStartDate.ToString("dd/MM/yyyy") + "-" + list[i].Date.ToString("dd/MM/yyyy") + "|" + (currentOff ? "No" : "Yes") + "|" + currentStartTime.ToString("HH:mm") + "-" + currentEndTime.ToString("HH:mm") + "|" + currentComment;
                    startNewRow = true;
                }
            }

            return result;
        }

    }
}
