/*
 * Loads daily visitor summary rows for a date range and, for callers whose role is not "user",
 * adds point-of-sale transaction totals for each branch and day. The role, user name and company
 * code are read from MyHelper. "user" callers get rows filtered by their user access, and all
 * other callers get rows for their company code. Sales rows are summed by converted date and
 * branch, then inner-joined onto the summary rows by the same pair. The plain summary list and the
 * merged list are returned together as one tuple.
 */
using TormeTo.Helper;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public partial class FFReportSummaryDailyService : IFFReportSummaryDailyService
    {

        /// <summary>
        /// Item1 holds every summary row fetched, whether or not it has sales data. Item2 holds
        /// only the rows that matched sales data, and it is an empty list, not null, for the "user"
        /// role.
        /// </summary>
        public Tuple<List<SummaryDailyVM>, List<SummaryDailyVM>> GetSummaryDailyRawData(DateTime startDateTime, DateTime endDateTime)
        {
            // The summary repositories take these converted timestamps, while the transaction
            // query further down takes the DateTime values directly.
            var startTimestamp = Utility.ConvertToTimestamp(startDateTime);
            var endTimestamp   = Utility.ConvertToTimestamp(endDateTime);

            List<SummaryDailyVM> summaryDailyList = new List<SummaryDailyVM>();
            // Filled only in the non-user branch and used only to build the merged list; it is not
            // returned.
            List<SummaryDailyVM> eposDailyList    = new List<SummaryDailyVM>();
            // Stays empty when the role is "user" because the join below never runs for that role,
            // so Item2 is empty for such callers.
            List<SummaryDailyVM> mergedDailyList  = new List<SummaryDailyVM>();

            // The string comparison is exact and case-sensitive, so any other value, including
            // null, takes the company-wide branch that also loads sales.
            if (MyHelper.Role == "user")
            {
                // ValueDateTime is derived from Date here so that each row carries the DateTime
                // half of the key used later to join with sales.
                summaryDailyList = this.ffReportSummaryDailyRepository
                                                .GetDailyReportRawDataByUserAccess(MyHelper.UserName, startTimestamp, endTimestamp)
                                                .Select(s => new SummaryDailyVM {
                                                    AverageVisitDuration = s.AverageVisitDuration,
                                                    BranchId = s.BranchId,
                                                    BranchName = s.BranchName,
                                                    CameraId = s.CameraId,
                                                    CameraName = s.CameraName,
                                                    CompanyId = s.CompanyId,
                                                    Date = s.Date,
                                                    ValueDateTime = Utility.ConvertToDateTime(s.Date),
                                                    FifteenMinWifiCount = s.FifteenMinWifiCount,
                                                    MonthlyCustomer = s.MonthlyCustomer,
                                                    NewCustomer = s.NewCustomer,
                                                    OutsideTraffic = s.OutsideTraffic,
                                                    OverWifiCount = s.OverWifiCount,
                                                    ThirteenMinWifiCount = s.ThirteenMinWifiCount,
                                                    TurnInRate = s.TurnInRate,
                                                    ValueIn = s.ValueIn,
                                                    ValueOut = s.ValueOut,
                                                    WeeklyCustomer = s.WeeklyCustomer,
                                                    ReturningCustomer = s.ReturningCustomer,
                                                    ReturningRate = s.ReturningRate
                                                })
                                                .ToList();
            }
            else
            {
                // Uses the same field mapping as the user branch, so a field added to one
                // projection must be added to the other to keep both lists alike.
                summaryDailyList = this.ffReportSummaryDailyRepository
                                                .GetDailyReportRawData(MyHelper.CompanyCode, startTimestamp, endTimestamp)
                                                .Select(s => new SummaryDailyVM
                                                {
                                                    AverageVisitDuration = s.AverageVisitDuration,
                                                    BranchId = s.BranchId,
                                                    BranchName = s.BranchName,
                                                    CameraId = s.CameraId,
                                                    CameraName = s.CameraName,
                                                    CompanyId = s.CompanyId,
                                                    Date = s.Date,
                                                    ValueDateTime = Utility.ConvertToDateTime(s.Date),
                                                    FifteenMinWifiCount = s.FifteenMinWifiCount,
                                                    MonthlyCustomer = s.MonthlyCustomer,
                                                    NewCustomer = s.NewCustomer,
                                                    OutsideTraffic = s.OutsideTraffic,
                                                    OverWifiCount = s.OverWifiCount,
                                                    ThirteenMinWifiCount = s.ThirteenMinWifiCount,
                                                    TurnInRate = s.TurnInRate,
                                                    ValueIn = s.ValueIn,
                                                    ValueOut = s.ValueOut,
                                                    WeeklyCustomer = s.WeeklyCustomer,
                                                    ReturningCustomer = s.ReturningCustomer,
                                                    ReturningRate = s.ReturningRate
                                                })
                                                .ToList();

                // The end date passed here is one day later than the caller's, so the sales window
                // reaches past the summary window. For example, an endDateTime on the 10th is sent
                // as the 11th. Each row gets a ValueDateTime converted from its Timestamp to match
                // the summary rows.
                eposDailyList = this.ffEposTransactionDataRepository
                                            .GetEPosTransactionDataRawDataSummaryDaily(MyHelper.CompanyCode, startDateTime, endDateTime.AddDays(1))
                                            .Select(s => new SummaryDailyVM
                                            {
                                                Timestamp = s.Timestamp,
                                                TransactionCount = s.TransactionCount,
                                                ValueDateTime = Utility.ConvertToDateTime(s.Timestamp),
                                                BranchId = s.BranchId,
                                                BranchCode = s.BranchCode,
                                                SalesAmount = s.SalesAmount
                                            })
                                            .ToList();

                // Collapses sales rows that share both the exact converted DateTime and BranchId
                // into one total per pair. For example, two rows for branch 7 at the same
                // ValueDateTime with counts 3 and 5 and sales 10 and 20 become a single row with 8
                // and 30. FirstOrDefault cannot be null here because every group holds at least
                // one row, and BranchCode is taken from that first row.
                eposDailyList = eposDailyList
                                        .GroupBy(g => new { Date = g.ValueDateTime, BranchId = g.BranchId })
                                        .Select(s => new SummaryDailyVM
                                        {
                                            BranchId = s.FirstOrDefault().BranchId,
                                            BranchCode = s.FirstOrDefault().BranchCode,
                                            ValueDateTime = s.Key.Date,
                                            TransactionCount = s.Sum(x => x.TransactionCount),
                                            SalesAmount = s.Sum(x => x.SalesAmount)
                                        })
                                        .ToList();

                // This is an inner join, and its anonymous keys compare by value, property by
                // property. Summary rows with no sales for their date and branch are dropped, and
                // so are sales groups with no summary row. When several summary rows share a date
                // and branch, for example one per camera, each of them receives the same branch
                // totals.
                mergedDailyList = (from dailyRaw in summaryDailyList
                                    join eposRaw in eposDailyList
                                        on new { Date = dailyRaw.ValueDateTime, BranchId = dailyRaw.BranchId } equals new { Date = eposRaw.ValueDateTime, BranchId = eposRaw.BranchId }
                                  select new SummaryDailyVM
                                  {
                                       // Visitor and Wi-Fi fields come from the summary row, and
                                       // only TransactionCount and SalesAmount come from the
                                       // grouped sales row.
                                       AverageVisitDuration = dailyRaw.AverageVisitDuration,
                                       BranchId = dailyRaw.BranchId,
                                       BranchName = dailyRaw.BranchName,
                                       CameraId = dailyRaw.CameraId,
                                       CameraName = dailyRaw.CameraName,
                                       CompanyId = dailyRaw.CompanyId,
                                       Date = dailyRaw.Date,
                                       ValueDateTime = dailyRaw.ValueDateTime,
                                       FifteenMinWifiCount = dailyRaw.FifteenMinWifiCount,
                                       MonthlyCustomer = dailyRaw.MonthlyCustomer,
                                       NewCustomer = dailyRaw.NewCustomer,
                                       OutsideTraffic = dailyRaw.OutsideTraffic,
                                       OverWifiCount = dailyRaw.OverWifiCount,
                                       ThirteenMinWifiCount = dailyRaw.ThirteenMinWifiCount,
                                       TurnInRate = dailyRaw.TurnInRate,
                                       ValueIn = dailyRaw.ValueIn,
                                       ValueOut = dailyRaw.ValueOut,
                                       WeeklyCustomer = dailyRaw.WeeklyCustomer,
                                       ReturningCustomer = dailyRaw.ReturningCustomer,
                                       ReturningRate = dailyRaw.ReturningRate,
                                       TransactionCount = eposRaw.TransactionCount,
                                       SalesAmount = eposRaw.SalesAmount
                                   })
                                   .ToList();
            }

            // Pairs the unfiltered summary list with the merged list. eposDailyList is left out of
            // the result.
            Tuple<List<SummaryDailyVM>, List<SummaryDailyVM>> reportDataTuple = new Tuple<List<SummaryDailyVM>, List<SummaryDailyVM>>(summaryDailyList, mergedDailyList);

            return reportDataTuple;
        }
    }
}
