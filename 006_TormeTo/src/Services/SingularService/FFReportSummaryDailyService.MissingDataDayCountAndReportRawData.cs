/*
 * Reads daily summary rows from the repository for two uses: a check over the last 30 days for all
 * cameras, and a raw export for one company over a given window. Both turn their DateTime bounds
 * into timestamps with Utility before querying, and both return lists sorted for display.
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

        public List<SummaryDailyVM> GetMissingDataDayCount()
        {
            var cameraIdList = ffCameraRepository.GetAll().Select(c => c.ID).ToList();
            // The window runs from 30 days before today through yesterday, so today's partial data
            // is never included.
            var start = Utility.ConvertToTimestamp(DateTime.Today.AddDays(-30));
            var end = Utility.ConvertToTimestamp(DateTime.Today.AddDays(-1));
            var list = ffReportSummaryDailyRepository.GetCountingLiteEqualRange(cameraIdList, start, end).OrderBy(o => o.CameraName).ThenBy(o => o.Date).ToList();

            // Only cameras that have rows in the window are visited, so a camera with no data at
            // all does not appear in the result.
            var allCameraIdList = list.Select(s => s.CameraId).Distinct();

            foreach (var cameraId in allCameraIdList)
            {
                var camera = ffCameraRepository.GetById(cameraId);
                // A camera id with no matching camera record keeps its ValueIn as read.
                if (camera != null)
                {
                    if (camera.CounterCameraType == "wifi")
                    {
                        // The ToList call forces the lambda to run for each row of this camera.
                        // Without it, the deferred Select would zero nothing.
                        list.Where(c => c.CameraId == cameraId).Select(c => { c.ValueIn = 0; return c; }).ToList();
                    }
                }
            }

            return list;
        }

        public List<SummaryDailyVM> GetDailyReportRawData(string companyCode, DateTime startDateTime, DateTime endDateTime)
        {
            var start = Utility.ConvertToTimestamp(startDateTime);
            var end = Utility.ConvertToTimestamp(endDateTime);

            // Each repository row is copied field by field into a new view model, and
            // ValueDateTime is derived from the Date timestamp.
            var list = ffReportSummaryDailyRepository.GetDailyReportRawData(companyCode, start, end)
                .Select(s => new SummaryDailyVM()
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

            // Sorting on the converted ValueDateTime keeps each camera's rows in date order within
            // its branch.
            return list.OrderBy(o => o.BranchId).ThenBy(o => o.CameraId).ThenBy(o => o.ValueDateTime).ToList();
        }
    }
}
