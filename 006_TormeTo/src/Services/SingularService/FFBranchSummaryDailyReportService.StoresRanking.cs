/*
 * Builds a store ranking from a company's raw daily report rows, either for one day or for a week,
 * and returns it ordered by branch name or as an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryDailyReportService : IFFBranchSummaryDailyReportService
    {
        public List<BranchSummaryDailyReportViewModel> GetStoresRanking(
            List<BranchSummaryDailyReportViewModel> companyDailyRawData,  DateTime startDate, DateTime? endDate = null,
            bool weeklyReport = false, bool scReport = true)
        {
            List<BranchSummaryDailyReportViewModel> data = null;
            // Weekly mode needs endDate; when it is null, data stays null and the caller gets an
            // empty list.
            if (weeklyReport)
            {
                if (endDate != null)
                {
                    data = SortStoreOnWeeklyBased(companyDailyRawData, startDate, (DateTime) endDate,scReport);
                }
            }
            else
            {
                // Daily mode uses only startDate, so endDate and scReport have no effect here.
                data = SortStoreOnDailyBased(companyDailyRawData, startDate);
            }

           // The result is reordered by BranchName, whatever order the sort helper returned.
           return data?.OrderBy(o=>o.BranchName).ToList() ?? new List<BranchSummaryDailyReportViewModel>();
        }
    }
}
