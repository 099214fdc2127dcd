/*
 * Builds a per-camera summary of the last 30 days of daily counter data, and fills every day that
 * has no record with a zero-valued row. One camera is picked per branch. A single date loop is
 * replayed once per camera, matching each day to the caller's rows or adding a filler row. The
 * combined rows are sorted by branch name and date, then grouped by camera into sums of in-counts,
 * outside traffic, new customers and visit duration. These fill AllData and four per-camera lists
 * on the returned CounterDataViewModel, using branch and camera data read from the service's
 * repositories.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public partial class FFReportSummaryDailyService : IFFReportSummaryDailyService
    {


        /// <summary>
        /// Rows in data are matched by CameraId and calendar day. Rows for cameras that are not
        /// picked never reach the output. Every picked camera still gets one entry in each list,
        /// because filler rows give it a row for each day it lacks data.
        /// </summary>
        public CounterDataViewModel CountCounterWithoutData(List<SummaryDailyVM> data)
        {
            CounterDataViewModel result = new CounterDataViewModel();
            List<ChartViewModel> result1 = new List<ChartViewModel>();
            List<SummaryDailyVM> resultAllData = new List<SummaryDailyVM>();

            List<string> listDate = new List<string>();
            List<long> timestampList = new List<long>();

            // The window runs from 30 days before today to yesterday inclusive, which is exactly
            // 30 days. The factor 30 in counterNum depends on this span.
            long startDate = Utility.ConvertToTimestamp(System.DateTime.Today.AddDays(-30));
            long endDate = Utility.ConvertToTimestamp(System.DateTime.Today.AddDays(-1));

            int ctr = 0, ctrBranch = 0;
            string cameraName = "", branchName = "";

            // Every branch is loaded once so that filler rows can be named by looking up the
            // camera's BranchId in memory.
            List<FFBranch> ffBranchs = ffBranchRepository.GetAll().Select(c => c).ToList();
            List<FFBranchOperatingHourViewModel> ffBranchOperatingHours = new List<FFBranchOperatingHourViewModel>();

            foreach (var r in ffBranchs)
            {
                ffBranchOperatingHours.AddRange(ffBranchOperatingHourRepository.GetBranchOperatingHourByBranchId(r.ID));
            }
            ffBranchOperatingHours = ffBranchOperatingHours.OrderBy(c => c.OpenHour).ToList();

            // Keeps cameras whose CompanyCode is not "New" and whose BranchId is non-zero, then
            // takes only the first camera of each BranchId, so each branch contributes one camera.
            // Sorting by CameraName sets the order in which the date loop visits cameras.
            List<FFCamera> ffCameraGroup = ffCameraRepository.GetMany(c => (c.CompanyCode != "New" && c.BranchId != 0)).GroupBy(cam => cam.BranchId).Select(g => g.FirstOrDefault()).ToList();
            ffCameraGroup = ffCameraGroup.OrderBy(c => c.CameraName).ToList();

            // Total number of camera-day steps the loop must run. With 3 cameras this is 90, so
            // the 30-day window is walked three times.
            int counterNum = ffCameraGroup.Count() * 30;

            List<FFCamera> ffCamera = (from firstCamera in ffCameraGroup.GroupBy(vh => vh.BranchId).Select(g => g.FirstOrDefault()).OrderBy(c => c.CameraName) select firstCamera).ToList();

            // One loop covers every camera-day pair: d walks the window, and the rewind at the
            // bottom restarts it for the next camera. ffCameraGroup must not be empty, because
            // ElementAt(0) throws ArgumentOutOfRangeException on an empty sequence.
            for (var d = Utility.ConvertToDateTime(startDate); d <= Utility.ConvertToDateTime(endDate); d = d.AddDays(1))
            {
                // ctrBranch only advances at a rewind, and there are as many rewinds as cameras
                // minus one, so it stays inside ffCameraGroup.
                long camId = ffCameraGroup.ElementAt(ctrBranch).ID;

                cameraName = ffCameraGroup.ElementAt(ctrBranch).CameraName;
                long branchID = ffCameraGroup.ElementAt(ctrBranch).BranchId;

                // Days are compared as "dd MMM" text, so only day and month are matched and the
                // year is not. findData only decides whether this camera has any row for the day.
                var findData = data.Find(x => x.CameraId == camId && Utility.ConvertToDateTime(x.Date).ToString("dd MMM") == d.ToString("dd MMM"));

                if (findData != null)
                {
                    var findBranch = ffBranchs.Find(c => c.ID == branchID);

                    // All matching rows are copied, not just the first, so several rows for one
                    // camera on one day all count toward the sums. Copied rows keep the branch and
                    // camera names they already carry.
                    resultAllData.AddRange(data.Where(x => x.CameraId == camId && Utility.ConvertToDateTime(x.Date).ToString("dd MMM") == d.ToString("dd MMM")).Select(c => c).ToList());
                    listDate.Add(d.ToString("dd MMM"));
                    timestampList.Add(Utility.ConvertToTimestamp(d));
                }
                else
                {
                    var findBranch = ffBranchs.Find(c => c.ID == branchID);

                    // Filler for a camera-day with no data: every measure is zero, so it adds
                    // nothing to the sums but still makes the camera appear in the output. If the
                    // camera's branch is not in ffBranchs, the name becomes " - " and BranchId
                    // becomes 0.
                    resultAllData.Add(new SummaryDailyVM
                    {
                        Date = Utility.ConvertToTimestamp(d),
                        CameraId = camId,
                        CameraName = cameraName,
                        ValueIn = 0,
                        ValueOut = 0,
                        OutsideTraffic = 0,
                        TurnInRate = 0,
                        FifteenMinWifiCount = 0,
                        ThirteenMinWifiCount = 0,
                        OverWifiCount = 0,
                        NewCustomer = 0,
                        WeeklyCustomer = 0,
                        MonthlyCustomer = 0,
                        AverageVisitDuration = 0,
                        BranchName = findBranch == null ? " - " : findBranch.BranchName,
                        BranchId = findBranch == null ? 0 : findBranch.ID,
                    });
                }

                // ctr counts finished camera-days and is compared with counterNum to decide
                // whether another camera remains.
                ctr++;

                // On the last day, while cameras remain, d is set to the day before startDate so
                // the loop's AddDays(1) lands it on startDate again. For example, with 2 cameras
                // counterNum is 60: at ctr 30 the loop rewinds, and at ctr 60 the test fails and
                // the loop ends.
                if (ctr < counterNum && d == Utility.ConvertToDateTime(endDate))
                {
                    d = Utility.ConvertToDateTime(startDate).AddDays(-1);
                    ctrBranch++;
                }
            }

            // This order decides which row FirstOrDefault returns for each camera in the groupings
            // below, and the order in which camera groups first appear.
            resultAllData = resultAllData.OrderBy(x => x.BranchName).ThenBy(c => c.Date).ToList();

            // Filter data yang dipakai untuk ditampilkan
            List<FFCameraViewModel> getCamera = ffCameraRepository.GetAllCameraIDAndName().ToList();

            // One entry per camera with sums over the window. BranchId is the smallest BranchId
            // among the camera's rows, so a filler row without a branch makes it 0; the names come
            // from the first row. TotalDailyCustomerReturn is the sum of NewCustomer.
            result.AllData = resultAllData.GroupBy(cam => cam.CameraId).Select(camera => new DailyData
            {
                CameraId = camera.Key,
                BranchId = camera.Min(x => x.BranchId),
                BranchName = camera.FirstOrDefault().BranchName,
                CameraName = camera.FirstOrDefault().CameraName,
                TotalDailyFootfall = camera.Sum(x => x.ValueIn),
                TotalDailyOutsideTraffic = camera.Sum(x => x.OutsideTraffic),
                TotalDailyCustomerReturn = camera.Sum(x => x.NewCustomer),
                TotalVisitDuration = camera.Sum(x => x.AverageVisitDuration)
            }).ToList();

            List<DailyData> cameraTotalsByBranchName = new List<DailyData>();
            // Same totals as AllData, ordered by BranchName. Below, it only supplies the camera
            // order for the four result lists.
            cameraTotalsByBranchName = resultAllData.GroupBy(cam => cam.CameraId).Select(cam => new DailyData
            {
                CameraId = cam.Key,
                BranchId = cam.Min(x => x.BranchId),
                BranchName = cam.FirstOrDefault().BranchName,
                CameraName = cam.FirstOrDefault().CameraName,
                TotalDailyFootfall = cam.Sum(x => x.ValueIn),
                TotalDailyOutsideTraffic = cam.Sum(x => x.OutsideTraffic),
                TotalDailyCustomerReturn = cam.Sum(x => x.NewCustomer),
                TotalVisitDuration = cam.Sum(x => x.AverageVisitDuration)
            }).OrderBy(cam => cam.BranchName).ToList();

            List<DailyData> result3 = new List<DailyData>();
            result3 = resultAllData.GroupBy(cam => cam.CameraId).Where(cam => cam.Sum(x => x.ValueIn) > 0).Select(cam => new DailyData
            {
                CameraId = cam.Key,
                BranchId = cam.FirstOrDefault().BranchId,
                BranchName = cam.FirstOrDefault().BranchName,
                CameraName = cam.FirstOrDefault().CameraName,
                TotalDailyFootfall = cam.Sum(x => x.ValueIn),
                TotalDailyOutsideTraffic = cam.Sum(x => x.OutsideTraffic),
                TotalDailyCustomerReturn = cam.Sum(x => x.NewCustomer),
                TotalVisitDuration = cam.Sum(x => x.AverageVisitDuration)
            }).ToList();


            List<DailyData> result4 = new List<DailyData>();
            result3 = resultAllData.GroupBy(cam => cam.CameraId).Where(cam => cam.Sum(x => x.OutsideTraffic) > 0).Select(cam => new DailyData
            {
                CameraId = cam.Key,
                BranchId = cam.FirstOrDefault().BranchId,
                BranchName = cam.FirstOrDefault().BranchName,
                CameraName = cam.FirstOrDefault().CameraName,
                TotalDailyFootfall = cam.Sum(x => x.ValueIn),
                TotalDailyOutsideTraffic = cam.Sum(x => x.OutsideTraffic),
                TotalDailyCustomerReturn = cam.Sum(x => x.NewCustomer),
                TotalVisitDuration = cam.Sum(x => x.AverageVisitDuration)
            }).ToList();

            List<DailyData> camerasWithNewCustomers = new List<DailyData>();
            camerasWithNewCustomers = resultAllData.GroupBy(cam => cam.CameraId).Where(cam => cam.Sum(x => x.NewCustomer) > 0).Select(cam => new DailyData
            {
                CameraId = cam.Key,
                BranchId = cam.FirstOrDefault().BranchId,
                BranchName = cam.FirstOrDefault().BranchName,
                CameraName = cam.FirstOrDefault().CameraName,
                TotalDailyFootfall = cam.Sum(x => x.ValueIn),
                TotalDailyOutsideTraffic = cam.Sum(x => x.OutsideTraffic),
                TotalDailyCustomerReturn = cam.Sum(x => x.NewCustomer),
                TotalVisitDuration = cam.Sum(x => x.AverageVisitDuration)
            }).ToList();

            // For each camera in branch-name order, that camera's rows are grouped again into a
            // single DailyData whose BranchId comes from the first row, not the minimum.
            // OutsideTrafficData, ReturningCustomerData and VisitDurationData are built the same
            // way, so all four lists hold the same entries, each carrying all four sums.
            result.FootfallData = new List<DailyData>();

            foreach (DailyData cam in cameraTotalsByBranchName)
            {
                result.FootfallData.AddRange(resultAllData.Where(c => c.CameraId == cam.CameraId).GroupBy(c => c.CameraId).Select(camera => new DailyData
                {
                    CameraId = camera.Key,
                    BranchId = camera.FirstOrDefault().BranchId,
                    BranchName = camera.FirstOrDefault().BranchName,
                    CameraName = camera.FirstOrDefault().CameraName,
                    TotalDailyFootfall = camera.Sum(x => x.ValueIn),
                    TotalDailyOutsideTraffic = camera.Sum(x => x.OutsideTraffic),
                    TotalDailyCustomerReturn = camera.Sum(x => x.NewCustomer),
                    TotalVisitDuration = camera.Sum(x => x.AverageVisitDuration)
                }).ToList());
            }

            result.OutsideTrafficData = new List<DailyData>();
            foreach (DailyData cam in cameraTotalsByBranchName)
            {
                result.OutsideTrafficData.AddRange(resultAllData.Where(c => c.CameraId == cam.CameraId).GroupBy(c => c.CameraId).Select(camera => new DailyData
                {
                    CameraId = camera.Key,
                    BranchId = camera.FirstOrDefault().BranchId,
                    BranchName = camera.FirstOrDefault().BranchName,
                    CameraName = camera.FirstOrDefault().CameraName,
                    TotalDailyFootfall = camera.Sum(x => x.ValueIn),
                    TotalDailyOutsideTraffic = camera.Sum(x => x.OutsideTraffic),
                    TotalDailyCustomerReturn = camera.Sum(x => x.NewCustomer),
                    TotalVisitDuration = camera.Sum(x => x.AverageVisitDuration)
                }).ToList());
            }

            result.ReturningCustomerData = new List<DailyData>();
            foreach (DailyData cam in cameraTotalsByBranchName)
            {
                result.ReturningCustomerData.AddRange(resultAllData.Where(c => c.CameraId == cam.CameraId).GroupBy(c => c.CameraId).Select(camera => new DailyData
                {
                    CameraId = camera.Key,
                    BranchId = camera.FirstOrDefault().BranchId,
                    BranchName = camera.FirstOrDefault().BranchName,
                    CameraName = camera.FirstOrDefault().CameraName,
                    TotalDailyFootfall = camera.Sum(x => x.ValueIn),
                    TotalDailyOutsideTraffic = camera.Sum(x => x.OutsideTraffic),
                    TotalDailyCustomerReturn = camera.Sum(x => x.NewCustomer),
                    TotalVisitDuration = camera.Sum(x => x.AverageVisitDuration)
                }).ToList());
            }

            result.VisitDurationData = new List<DailyData>();
            foreach (DailyData cam in cameraTotalsByBranchName)
            {
                result.VisitDurationData.AddRange(resultAllData.Where(c => c.CameraId == cam.CameraId).GroupBy(c => c.CameraId).Select(camera => new DailyData
                {
                    CameraId = camera.Key,
                    BranchId = camera.FirstOrDefault().BranchId,
                    BranchName = camera.FirstOrDefault().BranchName,
                    CameraName = camera.FirstOrDefault().CameraName,
                    TotalDailyFootfall = camera.Sum(x => x.ValueIn),
                    TotalDailyOutsideTraffic = camera.Sum(x => x.OutsideTraffic),
                    TotalDailyCustomerReturn = camera.Sum(x => x.NewCustomer),
                    TotalVisitDuration = camera.Sum(x => x.AverageVisitDuration)
                }).ToList());
            }

            // countVisitDurationData refers to the same object as result, not a copy, so the lists
            // filled above are what the method returns.
            var countVisitDurationData = result;
            var removeCustomerSecZeroCamera = countVisitDurationData.CameraId;

            var removeCustomerSecZero = ffCameraRepository.GetById(removeCustomerSecZeroCamera);
            if (removeCustomerSecZero != null)
            {
                if (removeCustomerSecZero.CounterCameraType == "wifi")
                {
                    countVisitDurationData.FootfallData.Select(c => { return c; }).ToList();
                }
            }
            // The returned model holds AllData and the four per-camera lists.
            return countVisitDurationData;
        }
    }
}
