using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// The export rows made from each source the export reads: a counter's hour, day or minute,
    /// a site's hour or day, and a site's week or month of the trend.
    /// </summary>
    public partial class ExportedData
    {
        /// <summary>A counter's hour; branch may be null (a padding row), then the camera's own branch fields are used.</summary>
        public static ExportedData CreateNew(FFCameraHourlyValue x, FFBranch branch, string companyName, string dateTimeFormat)
        {
            var row = CounterRow(x.Camera, branch, companyName, x.ValueDateTime, dateTimeFormat);
            row.CameraId = x.CameraId;
            row.ValueIn = x.ValueIn;
            row.ValueOut = x.ValueOut;
            row.OutsideTraffic = x.OutsideTraffic;
            row.TurnInRate = TurnIn(x.ValueIn, x.OutsideTraffic);
            row.AggregationStatus = x.IsAggregated.ToString();
            return row;
        }

        /// <summary>A counter's minute.</summary>
        public static ExportedData CreateNew(FFCameraMinuteValue x, FFBranch branch, string companyName, string dateTimeFormat)
        {
            var row = CounterRow(x.Camera, branch, companyName, x.ValueDateTime, dateTimeFormat);
            row.CameraId = x.CameraId;
            row.ValueIn = x.ValueIn;
            row.ValueOut = x.ValueOut;
            row.AggregationStatus = x.IsAggregated.ToString();
            return row;
        }

        /// <summary>A counter's day (Date is a timestamp).</summary>
        public static ExportedData CreateNew(FFReportSummaryDaily x, FFCameraViewModel cam, string companyName, string dateFormat)
        {
            var day = Helper.Utility.ConvertToDateTime(x.Date);
            return new ExportedData
            {
                Company = companyName,
                Site = cam.BranchName,
                Counter = cam.CameraName,
                BranchId = cam.BranchId,
                branchCode = cam.BranchCode,
                CameraId = x.CameraId,
                CameraSerial = cam.Serial,
                ZoneID = cam.ZoneID?.ToString(),
                ValueDateTime = day,
                DateTime = day.ToString(dateFormat),
                Day = day.DayOfWeek.ToString(),
                ValueIn = x.ValueIn,
                ValueOut = x.ValueOut,
                OutsideTraffic = x.OutsideTraffic,
                TurnInRate = x.TurnInRate,
                AvgVisitDuration = x.AverageDwellTime,
                NewCustomer = x.NewCustomer,
                ReturningCustomer = x.WeeklyCustomer + x.MonthlyCustomer,
                ReturnInWeek = x.WeeklyCustomer,
                LessThanFifteen = x.FifteenMinWifiCount,
                LessThanThirty = x.ThirteenMinWifiCount,
                OverThirty = x.OverWifiCount,
                AggregationStatus = x.IsAggregated.ToString()
            };
        }

        /// <summary>A site's hour; the site counts as verified when every counter health check of the branch is verified.</summary>
        public static ExportedData CreateNew(BranchSummaryHourlyReportViewModel x, string companyName, List<CounterHealthCheck> counterHealthChecks, string dateTimeFormat = HourFormat)
        {
            var checks = (counterHealthChecks ?? new List<CounterHealthCheck>()).Where(c => c.BranchID == x.BranchId).ToList();
            return new ExportedData
            {
                Company = companyName,
                Site = x.BranchName,
                BranchId = x.BranchId,
                branchCode = x.branchCode,
                Latitude = x.Latitude,
                Longitude = x.Longitude,
                ValueDateTime = x.ValueDateTime,
                DateTime = x.ValueDateTime.ToString(dateTimeFormat),
                Day = x.ValueDateTime.DayOfWeek.ToString(),
                ValueIn = x.ValueIn,
                ValueOut = x.ValueOut,
                OutsideTraffic = x.OutsideTraffic,
                TurnInRate = x.TurnInRate,
                SalesConversion = x.SalesConversion,
                SalesAmount = x.SalesAmount,
                TransactionCount = x.TransactionCount,
                AvgTransactionValue = x.AverageAmount,
                AggregationStatus = x.AggregationStatus.ToString(),
                VerificationStatus = checks.Count > 0 && checks.All(c => c.IsVerified) ? "Verified" : "Unverified"
            };
        }

        /// <summary>A site's day.</summary>
        public static ExportedData CreateNew(BranchSummaryDailyReportViewModel x, string dateFormat = DayFormat)
        {
            return new ExportedData
            {
                Site = x.BranchName,
                BranchId = x.BranchId,
                branchCode = x.BranchCode,
                SiteTags = x.SiteTags,
                SiteTagsCount = x.SiteTags?.Count ?? 0,
                ValueDateTime = x.ValueDateTime,
                DateTime = x.ValueDateTime.ToString(dateFormat),
                Day = x.ValueDateTime.DayOfWeek.ToString(),
                ValueIn = x.ValueIn,
                ValueOut = x.ValueOut,
                OutsideTraffic = x.OutsideTraffic,
                TurnInRate = x.TurnInRate,
                AvgVisitDuration = x.AverageVisitDuration,
                NewCustomer = x.NewCustomer,
                ReturningCustomer = x.ReturningRate,
                ReturnInWeek = x.WeeklyCustomer,
                LessThanFifteen = x.LessThan15mins,
                LessThanThirty = x.Between15Till30mins,
                OverThirty = x.LargerThan30mins,
                SalesConversion = x.SalesConversion,
                SalesAmount = x.SalesAmount,
                TransactionCount = x.TransactionCount,
                AvgTransactionValue = x.AverageAmount
            };
        }

        /// <summary>A site's week (WeeklyData) or month (MonthlyData) of the trend.</summary>
        public static ExportedData CreateNew(DataModel x)
        {
            var row = new ExportedData
            {
                Site = x.BranchName,
                BranchId = x.BranchId,
                branchCode = x.BranchCode,
                Latitude = x.Latitude,
                Longitude = x.Longitude,
                SiteTags = x.siteTags,
                SiteTagsCount = x.siteTags?.Count ?? 0,
                ValueDateTime = x.Date,
                DateTime = x.Date.ToString(DayFormat),
                ValueIn = x.ValueIn,
                ValueOut = x.ValueOut,
                OutsideTraffic = x.OutsideTraffic,
                TurnInRate = x.TurnInRate,
                AvgVisitDuration = x.AverageVisitDuration,
                NewCustomer = x.NewCustomer,
                ReturningCustomer = x.ReturningRate,
                ReturnInWeek = x.WeeklyCustomer,
                LessThanFifteen = x.LessThan15mins,
                LessThanThirty = x.Between15Till30mins,
                OverThirty = x.LargerThan30mins,
                SalesConversion = x.SalesConversion,
                SalesAmount = x.SalesAmount,
                TransactionCount = x.TransactionCount,
                AvgTransactionValue = x.AverageAmount,
                CoverageDays = x.CoverageDays
            };
            var week = x as WeeklyData;
            if (week != null)
            {
                row.Week = week.Week;
                row.WeekString = week.WeekString;
                row.DateTime = week.WeekString ?? row.DateTime;
            }
            var month = x as MonthlyData;
            if (month != null)
                row.Month = month.Month;
            return row;
        }

        private const string DayFormat = "yyyy-MM-dd";
        private const string HourFormat = "yyyy-MM-dd HH:mm";

        private static ExportedData CounterRow(FFCamera camera, FFBranch branch, string companyName, DateTime valueDateTime, string dateTimeFormat)
        {
            return new ExportedData
            {
                Company = companyName,
                Site = branch?.BranchName ?? camera?.BranchName,
                Counter = camera?.CameraName,
                BranchId = branch?.ID ?? camera?.BranchId ?? 0,
                branchCode = branch?.BranchCode ?? camera?.BranchCode,
                CameraSerial = camera?.Serial,
                Latitude = branch?.Latitude ?? 0,
                Longitude = branch?.Longitude ?? 0,
                ValueDateTime = valueDateTime,
                DateTime = valueDateTime.ToString(dateTimeFormat),
                Day = valueDateTime.DayOfWeek.ToString()
            };
        }

        private static double TurnIn(int valueIn, int outsideTraffic)
        {
            return outsideTraffic + valueIn == 0 ? 0 : Math.Round(valueIn * 100.0 / (outsideTraffic + valueIn), 2);
        }
    }
}
