/*
 * Rolls two lists of daily branch rows, one for the current month and one for the previous, into a
 * single summary row for a dashboard. Each metric is totalled or averaged per month. The result
 * carries the current month's figures plus a percent change against the previous month for each
 * metric. Traffic counts and sales are summed, rates and durations are averaged, and the
 * returning/new split is rebuilt from customer counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using System.Data;
using TormeTo.ViewModel;
namespace TormeTo
{
    public partial class ExperienceCentreReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// Both lists must be non-null. An empty current list yields zeros, because every average
        /// sits behind a sum-greater-than-zero check, which also keeps Average from throwing on an
        /// empty sequence.
        /// </summary>
        private BranchSummaryDailyReportViewModel CalculateDailyDashboardData_Private(
          List<BranchSummaryDailyReportViewModel> thisMonthRawData,
          List<BranchSummaryDailyReportViewModel> lastMonthRawData)
        {
          // ===== BU AYKI TOPLAMLAR =====
          int TotalThisMonthValueIn = thisMonthRawData.Sum(s => s.ValueIn);
          // Rows with a zero or negative rate are left out of the average, so days without a
          // reading don't pull it down; e.g. rates 40, 0, 60 give 50, not 33.33.
          double TotalThisMonthTurnInRate = thisMonthRawData.Sum(s => s.TurnInRate) > 0
            ? Math.Round(thisMonthRawData.Where(w => w.TurnInRate > 0).Average(a => a.TurnInRate), 2)
            : 0;

          // The returning share is pooled from counts rather than averaged per row: WeeklyCustomer
          // 30 and NewCustomer 70 summed over the month give 30.00.
          double TotalThisMonthReturningRate = thisMonthRawData.Sum(s => s.WeeklyCustomer + s.NewCustomer) > 0
            ? Math.Round((double)thisMonthRawData.Sum(s => s.WeeklyCustomer) / thisMonthRawData.Sum(s => s.WeeklyCustomer + s.NewCustomer) * 100, 2)
            : 0;

          // Splits the summed entrance count by that share: 1000 entries at 30.00 percent give 300
          // returning and 700 new, so the two traffic figures add back to ValueIn.
          int TotalThisMonthReturningTraffic = (int)Math.Round(TotalThisMonthValueIn * (TotalThisMonthReturningRate / 100.0), 0);
          double TotalThisMonthNewRate = 100 - TotalThisMonthReturningRate;
          int TotalThisMonthNesCustomerTraffic = TotalThisMonthValueIn - TotalThisMonthReturningTraffic;

          double TotalThisMonthVisitDuration = thisMonthRawData.Sum(s => s.AverageVisitDuration) > 0
            ? Math.Round(thisMonthRawData.Where(w => w.AverageVisitDuration > 0).Average(a => a.AverageVisitDuration), 2)
            : 0;

          // Unlike the turn-in rate and visit duration, this average keeps zero rows, so rates 4,
          // 0, 8 give 4.
          double TotalThisMonthSalesConversion = thisMonthRawData.Sum(s => s.SalesConversion) > 0
            ? Math.Round(thisMonthRawData.Average(a => a.SalesConversion), 2)
            : 0;

          double TotalThisMonthSalesAmount = Math.Round(thisMonthRawData.Sum(s => s.SalesAmount), 2);
          int TotalThisMonthTransactionCount = thisMonthRawData.Sum(s => s.TransactionCount);

          // ===== BIR ÖNCEKİ AYKI TOPLAMLAR (LastValuein için) =====
          bool hasLastMonthData = lastMonthRawData.Count > 0;

          // The previous month's figures follow the same rules, but each is forced to 0 when the
          // list is empty. They feed only the percent changes and LastValuein.
          int TotalLastMonthValueIn = hasLastMonthData
            ? lastMonthRawData.Sum(s => s.ValueIn)
            : 0;

          double TotalLastMonthTurnInRate = hasLastMonthData && lastMonthRawData.Sum(s => s.TurnInRate) > 0
            ? Math.Round(lastMonthRawData.Where(w => w.TurnInRate > 0).Average(a => a.TurnInRate), 2)
            : 0;

          double TotalLastMonthReturningRate = hasLastMonthData && lastMonthRawData.Sum(s => s.WeeklyCustomer + s.NewCustomer) > 0
            ? Math.Round((double)lastMonthRawData.Sum(s => s.WeeklyCustomer) / lastMonthRawData.Sum(s => s.WeeklyCustomer + s.NewCustomer) * 100, 2)
            : 0;

          // Set to 0 rather than 100 when there is no data, so the new-customer change below falls
          // back to 0.
          double TotalLastMonthNewRate = hasLastMonthData ? (100 - TotalLastMonthReturningRate) : 0;

          double TotalLastMonthVisitDuration = hasLastMonthData && lastMonthRawData.Sum(s => s.AverageVisitDuration) > 0
            ? Math.Round(lastMonthRawData.Where(w => w.AverageVisitDuration > 0).Average(a => a.AverageVisitDuration), 2)
            : 0;

          double TotalLastMonthSalesConversion = hasLastMonthData && lastMonthRawData.Sum(s => s.SalesConversion) > 0
            ? Math.Round(lastMonthRawData.Average(a => a.SalesConversion), 2)
            : 0;

          double TotalLastMonthSalesAmount = hasLastMonthData
            ? Math.Round(lastMonthRawData.Sum(s => s.SalesAmount), 2)
            : 0;

          int TotalLastMonthTransactionCount = hasLastMonthData
            ? lastMonthRawData.Sum(s => s.TransactionCount)
            : 0;

          // ===== SONUÇ NESNESİ =====
          BranchSummaryDailyReportViewModel obj = new BranchSummaryDailyReportViewModel
          {
            // Bu Ay Değerleri
            ValueIn = TotalThisMonthValueIn,
            ValueInDiff = TotalLastMonthValueIn > 0
                        ? Math.Round(((double)(TotalThisMonthValueIn - TotalLastMonthValueIn) / TotalLastMonthValueIn * 100), 2)
                        : 0,

            TurnInRate = TotalThisMonthTurnInRate,
            TurnInRateDiff = TotalLastMonthTurnInRate > 0
                           ? Math.Round(((TotalThisMonthTurnInRate - TotalLastMonthTurnInRate) / TotalLastMonthTurnInRate * 100), 2)
                           : 0,

            ReturningRate = TotalThisMonthReturningRate,
            WeeklyCustomer = TotalThisMonthReturningTraffic,
            ReturningRateDiff = TotalLastMonthReturningRate > 0
                              ? Math.Round(((TotalThisMonthReturningRate - TotalLastMonthReturningRate) / TotalLastMonthReturningRate * 100), 2)
                              : 0,

            NewCustomerRate = TotalThisMonthNewRate,
            NewCustomer = TotalThisMonthNesCustomerTraffic,
            NewCustomerDiff = TotalLastMonthNewRate > 0
                            ? Math.Round(((TotalThisMonthNewRate - TotalLastMonthNewRate) / TotalLastMonthNewRate * 100), 2)
                            : 0,

            VisitDuration = TotalThisMonthVisitDuration,
            VisitDurationDiff = TotalLastMonthVisitDuration > 0
                              ? Math.Round(((TotalThisMonthVisitDuration - TotalLastMonthVisitDuration) / TotalLastMonthVisitDuration * 100), 2)
                              : 0,

            SalesConversion = TotalThisMonthSalesConversion,
            SalesConversionDiff = TotalLastMonthSalesConversion > 0
                                ? Math.Round(((TotalThisMonthSalesConversion - TotalLastMonthSalesConversion) / TotalLastMonthSalesConversion * 100), 2)
                                : 0,

            SalesAmount = TotalThisMonthSalesAmount,
            SalesAmountDiff = TotalLastMonthSalesAmount > 0
                            ? Math.Round(((TotalThisMonthSalesAmount - TotalLastMonthSalesAmount) / TotalLastMonthSalesAmount * 100), 2)
                            : 0,

            TransactionCount = TotalThisMonthTransactionCount,
            TransactionCountDiff = TotalLastMonthTransactionCount > 0
                                 ? Math.Round(((double)(TotalThisMonthTransactionCount - TotalLastMonthTransactionCount) / TotalLastMonthTransactionCount * 100), 2)
                                 : 0,

            // Bir Önceki Ay Değeri (Dolu)
            LastValuein = TotalLastMonthValueIn
          };

          // Each Diff is (this - last) / last * 100, rounded to 2 places, and is 0 whenever last
          // month's value is 0. For example, ValueIn 1100 against 1000 gives 10.00, and 900
          // against 1000 gives -10.00.
          return obj;
        }

    }
}
