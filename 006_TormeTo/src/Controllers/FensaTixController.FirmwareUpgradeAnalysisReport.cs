/*
 * Builds a JSON report that compares counters' readings before and after a firmware update, for
 * one counter or for a page of verified counters on a chosen version. For each counter, readings
 * from a window ending just before its UpdatedDateTime are set against readings from a window
 * ending at the end of yesterday, which starts no earlier than the day after the update.
 * Health-check readings (memory, storage, camera error) are matched by serial, and wifi and
 * ValueIn readings by ID. Both kinds become time-series arrays, latest-value table rows and a
 * summary of the request, returned as four series of one ChartViewModel.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// daysBefore and daysAfter are window lengths in whole days. When counterID is 0,
        /// noOfCounter and timesSkipped choose which verified counters are read. A non-zero
        /// counterID reports on that one camera, and the paging arguments are then only echoed
        /// back.
        /// </summary>
        [HttpGet]
        public JsonResult GetFirmwareUpgradeAnalysisReport(string selectedVersion, int noOfCounter, int counterID, int timesSkipped,
        int daysBefore,
        int daysAfter)
            {
                // Only one ChartViewModel is ever added, but the response is still a list.
                List<ChartViewModel> chartViewModels = new List<ChartViewModel>();
                var versionName = selectedVersion;
                // This product of page size and skip count is passed to GetVerifiedCounterData
                // along with noOfCounter; for example, 20 counters with 3 skips gives 60.
                var count = timesSkipped * noOfCounter; //30 *20
                // Stays 0 when a single counterID is requested, because only the paged branch
                // computes it.
                var maxSkipCount = 0;

                List<FFCameraViewModel> counterDataSet = new List<FFCameraViewModel>();
                List<long> counterIDs = new List<long>();
                List<string> counterSerials = new List<string>();

                DateTime endDate = new DateTime();
                DateTime startDate = new DateTime();

                long startTimeSpan = Utility.ConvertToTimestamp(new DateTime());
                long endTimeSpan = Utility.ConvertToTimestamp(new DateTime());
                // Negative day offsets make a window span the requested number of whole days.
                // daysBefore 7 gives -6, and since the start is truncated to midnight the window
                // covers six earlier days plus its end day. daysBefore 1 gives 0, which is the end
                // day only.
                int noOfDaysBefore = ((daysBefore - 1) * -1); //-1 , -2
                int noOfDaysAfter = ((daysAfter - 1) * -1); //0 , -1

                if (counterID == 0)
                {
                    // The ID and serial lists are built from this page in the same order and drive
                    // the graph loops below. The page count divides the count from the second
                    // call, made with -1 and 0, by noOfCounter and rounds up: 45 results at 20 per
                    // page gives 3.
                    counterDataSet = ffCompositeService.GetVerifiedCounterData(versionName, noOfCounter, count, 0);
                    counterIDs = counterDataSet.Select(s => s.ID).ToList();
                    counterSerials = counterDataSet.Select(s => s.Serial).ToList();

                    //true skip count
                    maxSkipCount = (int)Math.Ceiling((double)ffCompositeService.GetVerifiedCounterData(versionName, -1, 0, 0).Count() / noOfCounter);

                }
                else
                {
                    // Copies the camera's fields into the same view model the paged branch uses,
                    // so the rest of the method treats one counter as a one-item set.
                    FFCameraViewModel cameraViewModel = new FFCameraViewModel();
                    var counterDetail = ffCompositeService.GetCameraById(counterID);
                    cameraViewModel.ID = counterDetail.ID;
                    cameraViewModel.Serial = counterDetail.Serial;
                    cameraViewModel.CameraName = counterDetail.CameraName;
                    cameraViewModel.UpdatedDateTime = counterDetail.UpdatedDateTime;
                    cameraViewModel.LastHeartBeat = counterDetail.LastHeartBeat;
                    cameraViewModel.BranchName = counterDetail.BranchName;
                    cameraViewModel.CompanyCode = counterDetail.CompanyCode;
                    cameraViewModel.CameraFirmwareVersion = counterDetail.CameraFirmwareVersion;
                    counterDataSet.Add(cameraViewModel);

                    counterIDs.Add(counterDetail.ID);
                    counterSerials.Add(counterDetail.Serial);
                };


            // Per-serial reboot, RasPi-not-running and wifi-not-running counts plus firmware
            // version, used only for the table rows and not limited to either window.
            List<FirmwareUpgradeAnalysisReportViewModel> counterHCDataLatest = ffCompositeService.GetCounterHealthChecksData(counterSerials);
                
            // Ends at 23:59:59 yesterday, so today's partial day is left out. With daysAfter 7,
            // startDate becomes midnight six days earlier, giving seven whole days.
            endDate = DateTime.Now.Date.AddSeconds(-1);
            startDate = endDate.AddDays(noOfDaysAfter).Date;
            // Both fetches cover the widest after-update window for all counters at once; each
            // counter's narrower window is then applied in memory in the loop below.
            List<FirmwareUpgradeAnalysisReportViewModel> counter7DaysHCsAfter = ffCompositeService.GetCcHCMemoryStorageEachDateLatest("", startDate, endDate, counterDataSet.Select(s => s.Serial).ToList());
            List<FirmwareUpgradeAnalysisReportViewModel> counter7DaysRSDAfter = ffCompositeService.GetRSDWifiValueInDateLatest(0, startDate, endDate, counterIDs);


            List<FirmwareUpgradeAnalysisReportViewModel> curVersion7DaysHCs = new List<FirmwareUpgradeAnalysisReportViewModel>();
            List<FirmwareUpgradeAnalysisReportViewModel> curVersion7DaysRSD = new List<FirmwareUpgradeAnalysisReportViewModel>();

            List<FirmwareUpgradeAnalysisReportViewModel> prevVersion7DaysHCs = new List<FirmwareUpgradeAnalysisReportViewModel>();
            List<FirmwareUpgradeAnalysisReportViewModel> prevVersion7DaysRSD = new List<FirmwareUpgradeAnalysisReportViewModel>();


                //========Current==========
                counterDataSet.ForEach(counterData =>
                {
                    // Reset for every counter because the lambda writes to the shared endDate and
                    // startDate, and the previous iteration may have moved startDate.
                    endDate = DateTime.Now.Date.AddSeconds(-1);
                    startDate = endDate.AddDays(noOfDaysAfter).Date;

                    // Drops readings from the update day itself: if the counter was updated inside
                    // the window, the window starts at midnight after the update day. An update
                    // made today pushes startDate past endDate, leaving that counter with no after
                    // readings.
                    if (counterData.UpdatedDateTime > startDate)
                    {
                        startDate = counterData.UpdatedDateTime.Date.AddDays(1);
                    }

                //counter incoming data
                var dt = counter7DaysHCsAfter.Where(w => w.DateTimeEntry >= startDate && w.DateTimeEntry <= endDate && w.Serial == counterData.Serial).ToList();

                    curVersion7DaysHCs.AddRange(dt);

                var dtRSD = counter7DaysRSDAfter.Where(w => w.DateTimeEntry >= startDate && w.DateTimeEntry <= endDate && w.ID == counterData.ID).ToList();

                    curVersion7DaysRSD.AddRange(dtRSD);
                });


            //========Previous==========
            counterDataSet.ForEach(counterData =>
                {
                    // Each counter has its own update time, so the before window is fetched per
                    // counter with one health-check call and one wifi call. The window ends five
                    // minutes before the update.
                    endDate = counterData.UpdatedDateTime.AddMinutes(-5);
                    // For example, an update at 10:00 on the 8th with daysBefore 3 gives a window
                    // from 00:00 on the 6th to 09:55 on the 8th.
                    startDate = endDate.AddDays(noOfDaysBefore).Date;

                    //counter incoming data
                    var dt = ffCompositeService.GetCcHCMemoryStorageEachDateLatest(counterData.Serial, startDate, endDate, null);
                    prevVersion7DaysHCs.AddRange(dt);

                    var dt7 = ffCompositeService.GetRSDWifiValueInDateLatest(counterData.ID, startDate, endDate, null);
                    prevVersion7DaysRSD.AddRange(dt7);
                });

                // Sorting newest first before grouping makes FirstOrDefault in each group read the
                // latest reading, because GroupBy keeps source order within a group. The result is
                // one row per serial, with memory, storage and camera error all taken from that
                // newest row.
                var q = from sort in curVersion7DaysHCs
                    orderby sort.Serial, sort.DateTimeEntry descending
                    group sort by sort.Serial into g
                    select new FirmwareUpgradeAnalysisReportViewModel
                    {
                        Serial = g.Select(s => s.Serial).FirstOrDefault(),
                        Memory = g.Select(s => s.Memory).FirstOrDefault(),
                        Storage = g.Select(s => s.Storage).FirstOrDefault(),
                        CameraError =
                            g.Select(s => s.CameraError).FirstOrDefault()
                    };
                List<FirmwareUpgradeAnalysisReportViewModel> curVersionLatestHC = q.ToList();

                // Applies the same latest-per-serial reduction to the before window.
                var t = from sort in prevVersion7DaysHCs
                        orderby sort.Serial, sort.DateTimeEntry descending
                    group sort by sort.Serial into g
                    select new FirmwareUpgradeAnalysisReportViewModel
                    {
                        Serial = g.Select(s => s.Serial).FirstOrDefault(),
                        Memory = g.Select(s => s.Memory).FirstOrDefault(),
                        Storage = g.Select(s => s.Storage).FirstOrDefault(),
                        CameraError =
                            g.Select(s => s.CameraError).FirstOrDefault()
                    };
                List<FirmwareUpgradeAnalysisReportViewModel> prevVersionLatestHC = t.ToList();

                // Keeps the latest wifi and ValueIn per ID. This ranks by TimestampEntry, whereas
                // the graph arrays below are ordered by DateTimeEntry.
                var u = from sort in curVersion7DaysRSD
                        orderby sort.ID, sort.TimestampEntry descending
                        group sort by sort.ID into g
                        select new FirmwareUpgradeAnalysisReportViewModel
                        {
                            ID = g.Select(s => s.ID).FirstOrDefault(),
                            Wifi = g.Select(s => s.Wifi).FirstOrDefault(),
                            ValueIn = g.Select(s => s.ValueIn).FirstOrDefault()
                        };
                List<FirmwareUpgradeAnalysisReportViewModel> curVersionLatestRSD = u.ToList();

                // Applies the same latest-per-ID reduction to the before window.
                var v = from sort in prevVersion7DaysRSD
                        orderby sort.ID, sort.TimestampEntry descending
                        group sort by sort.ID into g
                        select new FirmwareUpgradeAnalysisReportViewModel
                        {
                            ID = g.Select(s => s.ID).FirstOrDefault(),
                            Wifi = g.Select(s => s.Wifi).FirstOrDefault(),
                            ValueIn = g.Select(s => s.ValueIn).FirstOrDefault()
                        };
                List<FirmwareUpgradeAnalysisReportViewModel> prevVersionLatestRSD = v.ToList();

                SeriesVM<FirmwareUpgradeAnalysisGraphViewModel> rsdList = new SeriesVM<FirmwareUpgradeAnalysisGraphViewModel>();
                rsdList.data = new List<FirmwareUpgradeAnalysisGraphViewModel>();

                // Builds one graph per requested ID; an ID with no readings in either window still
                // gets a graph with empty arrays.
                foreach (var distinctId in counterIDs)
                {
                    FirmwareUpgradeAnalysisGraphViewModel graph = new FirmwareUpgradeAnalysisGraphViewModel();

                    // The three projections share the same filter and ordering, and OrderBy is
                    // stable, so index i of each list refers to the same reading. Changing one
                    // query without the others misaligns the arrays.
                    var wifiCurSet = curVersion7DaysRSD.OrderBy(o => o.DateTimeEntry).Where(w => w.ID == distinctId).Select(s => s.Wifi).ToList();
                    var valueInCurSet = curVersion7DaysRSD.OrderBy(o => o.DateTimeEntry).Where(w => w.ID == distinctId).Select(s => s.ValueIn).ToList();
                    var dateCurSet = curVersion7DaysRSD.OrderBy(o => o.DateTimeEntry).Where(w => w.ID == distinctId).Select(s => s.DateTimeEntry).ToList();

                    var wifirPrevSet = prevVersion7DaysRSD.OrderBy(o => o.DateTimeEntry).Where(w => w.ID == distinctId).Select(s => s.Wifi).ToList();
                    var valueInPrevSet = prevVersion7DaysRSD.OrderBy(o => o.DateTimeEntry).Where(w => w.ID == distinctId).Select(s => s.ValueIn).ToList();
                    var datePrevSet = prevVersion7DaysRSD.OrderBy(o => o.DateTimeEntry).Where(w => w.ID == distinctId).Select(s => s.DateTimeEntry).ToList();

                    graph.ID = distinctId;
                    graph.CounterSerial = counterDataSet.Where(w => w.ID == distinctId).Select(s => s.Serial).FirstOrDefault();
                    graph.CounterName = counterDataSet.Where(w => w.ID == distinctId).Select(s => s.CameraName).FirstOrDefault();

                    // Before readings come first and after readings follow, so each array runs in
                    // time order across the update, with a gap around it.
                    graph.WifiArray = new List<int>();
                    graph.WifiArray.AddRange(wifirPrevSet);
                    graph.WifiArray.AddRange(wifiCurSet);

                    graph.ValueInArray = new List<int>();
                    graph.ValueInArray.AddRange(valueInPrevSet);
                    graph.ValueInArray.AddRange(valueInCurSet);

                    graph.DateTimeArray = new List<DateTime>();
                    graph.DateTimeArray.AddRange(datePrevSet);
                    graph.DateTimeArray.AddRange(dateCurSet);

                    rsdList.data.Add(graph);
                }



                SeriesVM<FirmwareUpgradeAnalysisGraphViewModel> hcList = new SeriesVM<FirmwareUpgradeAnalysisGraphViewModel>();
                hcList.data = new List<FirmwareUpgradeAnalysisGraphViewModel>();

                // Follows the same pattern, keyed by serial, for health-check memory and storage;
                // ID is left unset on these graphs.
                foreach (var distinctSerial in counterSerials)
                {
                    FirmwareUpgradeAnalysisGraphViewModel graph = new FirmwareUpgradeAnalysisGraphViewModel();

                    // As above, these three queries must keep identical filter and ordering so
                    // that memory, storage and date stay index-aligned.
                    var memCurSet = curVersion7DaysHCs.OrderBy(o => o.DateTimeEntry).Where(w => w.Serial == distinctSerial).Select(s => s.Memory).ToList();
                    var storCurSet = curVersion7DaysHCs.OrderBy(o => o.DateTimeEntry).Where(w => w.Serial == distinctSerial).Select(s => s.Storage).ToList();
                    var dateCurSet = curVersion7DaysHCs.OrderBy(o => o.DateTimeEntry).Where(w => w.Serial == distinctSerial).Select(s => s.DateTimeEntry).ToList();

                    var memPrevSet = prevVersion7DaysHCs.OrderBy(o => o.DateTimeEntry).Where(w => w.Serial == distinctSerial).Select(s => s.Memory).ToList();
                    var storPrevSet = prevVersion7DaysHCs.OrderBy(o => o.DateTimeEntry).Where(w => w.Serial == distinctSerial).Select(s => s.Storage).ToList();
                    var datePrevSet = prevVersion7DaysHCs.OrderBy(o => o.DateTimeEntry).Where(w => w.Serial == distinctSerial).Select(s => s.DateTimeEntry).ToList();

                    graph.CounterSerial = distinctSerial;
                    graph.CounterName = counterDataSet.Where(w => w.Serial == distinctSerial).Select(s => s.CameraName).FirstOrDefault();

                    graph.MemoryArray = new List<long>();
                    graph.MemoryArray.AddRange(memPrevSet);
                    graph.MemoryArray.AddRange(memCurSet);

                    graph.StorageArray = new List<long>();
                    graph.StorageArray.AddRange(storPrevSet);
                    graph.StorageArray.AddRange(storCurSet);

                    graph.DateTimeArray = new List<DateTime>();
                    graph.DateTimeArray.AddRange(datePrevSet);
                    graph.DateTimeArray.AddRange(dateCurSet);

                    hcList.data.Add(graph);
                }

                SeriesVM<FirmwareUpgradeAnalysisTableViewModel> tList = new SeriesVM<FirmwareUpgradeAnalysisTableViewModel>();
                tList.data = new List<FirmwareUpgradeAnalysisTableViewModel>();

                SeriesVM<FirmwareUpgradeAnalysisReportViewModel> fNAList = new SeriesVM<FirmwareUpgradeAnalysisReportViewModel>();
                fNAList.data = new List<FirmwareUpgradeAnalysisReportViewModel>();
                

                // Builds one table row per counter, placing the latest before and after values
                // side by side.
                foreach (var counterDataLatest in counterDataSet)
                {
                    FirmwareUpgradeAnalysisTableViewModel table = new FirmwareUpgradeAnalysisTableViewModel();

                    table.BranchName = counterDataLatest.BranchName;
                    table.CounterName = counterDataLatest.CameraName;
                    table.CounterSerial = counterDataLatest.Serial;


                    // Any of these can be null when a counter has no readings in a window; the
                    // matching table fields then keep their defaults.
                    var prevVersionWifi = prevVersionLatestRSD.Where(w => w.ID == counterDataLatest.ID).FirstOrDefault();
                    var curVersionWifi = curVersionLatestRSD.Where(w => w.ID == counterDataLatest.ID).FirstOrDefault();

                    var prevVersionHC = prevVersionLatestHC.Where(w => w.Serial == counterDataLatest.Serial).FirstOrDefault();
                    var curVersionHC = curVersionLatestHC.Where(w => w.Serial == counterDataLatest.Serial).FirstOrDefault();

                    var counterHCData = counterHCDataLatest.Where(w => w.Serial == counterDataLatest.Serial).FirstOrDefault();

                    //Previous
                    if (prevVersionWifi != null)
                    {
                        table.WifiBefore = prevVersionWifi.Wifi;
                        table.ValueInBefore = prevVersionWifi.ValueIn;
                    }
                    if (prevVersionHC != null)
                    {
                        table.StorageBefore = prevVersionHC.Storage;
                        table.MemoryBefore = prevVersionHC.Memory;
                    }

                    //Current
                    if (curVersionWifi != null)
                    {
                        table.WifiAfter = curVersionWifi.Wifi;
                        table.ValueInAfter = curVersionWifi.ValueIn;
                    }
                    if (curVersionHC != null)
                    {
                        table.StorageAfter = curVersionHC.Storage;
                        table.MemoryAfter = curVersionHC.Memory;
                        // Camera error is reported only from the after window.
                        table.CameraError = curVersionHC.CameraError;
                    }

                    table.RebootCount = counterHCData.RebootCount;
                    table.RasPiNotRunningCount = counterHCData.RasPiNotRunningCount;
                    table.WifiNotRunningCount = counterHCData.WifiNotRunningCount;

                    //Miscellaneous
                    table.CameraFirmwareVersion = counterHCData.CameraFirmwareVersion;

                    tList.data.Add(table);
                }

                // Echoes the request parameters together with the computed page count, so the
                // response carries the selection it was built from.
                FirmwareUpgradeAnalysisReportViewModel selectedInfo = new FirmwareUpgradeAnalysisReportViewModel();
                selectedInfo.selectedCameraFirmware = selectedVersion;
                selectedInfo.selectedNoCounter = noOfCounter;
                selectedInfo.timesSkipped = timesSkipped;
                selectedInfo.MaxSkipCounter = maxSkipCount;
                selectedInfo.selectedDaysBefore = daysBefore;
                selectedInfo.selectedDaysAfter = daysAfter;
                fNAList.data.Add(selectedInfo);

                ChartViewModel result = new ChartViewModel();
                // This list order fixes each series' position in the JSON: graphs by ID, graphs by
                // serial, table rows, then the selection info.
                result.series = new List<SeriesVM>() { rsdList, hcList, tList, fNAList };

                chartViewModels.Add(result);

                // AllowGet is needed because MVC's JsonResult rejects GET requests by default, and
                // this action answers only GET.
                JsonResult jsonResult = new JsonResult
                {
                    Data = chartViewModels,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };

                return jsonResult;
            }
    }
}
