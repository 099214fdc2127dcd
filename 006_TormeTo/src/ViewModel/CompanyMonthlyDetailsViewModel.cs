/*
 * One branch's row in a company monthly view: ranking, in counts for the period, the total and
 * previous counts, a percentage change, date and weekday text, and that month's daily report rows,
 * with DailyList null until assigned.
 */
using System;
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    public class CompanyMonthlyDetailsViewModel
    {
        public long BranchId { get; set; }
        public string BranchName { get; set; }
        public int Ranking { get; set; }
        public int ValueIn { get; set; }
        public int TotalValueIn { get; set; }
        public int LastValueIn { get; set; }
        public double ChangePercentage { get; set; }
        public string DateString { get; set; }
        public string DayOfWeekString { get; set; }
        public DateTime ValueDateTime { get; set; }
        public List<BranchSummaryDailyReportViewModel> DailyList { get; set; }
    }
}
