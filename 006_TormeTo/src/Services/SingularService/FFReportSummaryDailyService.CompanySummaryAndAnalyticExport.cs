/*
 * Builds per-camera daily visitor summaries for CSV or report export from the counting repository.
 * GetCompanySummaryDaily first picks the cameras and branch IDs the current role may see. It then
 * loads the daily counts for those cameras and the sales transactions for those branches. It joins
 * the counts to the cameras, adds each branch-day's transaction total and a sales conversion
 * percentage, and sorts the rows. AnalyticReportDataByDayinExport returns daily counts for the
 * given camera IDs, with ValueIn cleared for cameras whose counter type is "wifi".
 */
namespace TormeTo.Services.SingularService
{
    using TormeTo.Helper;
    using TormeTo.Repositories;
    using TormeTo.ViewModel;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Mvc;
    public partial class FFReportSummaryDailyService : IFFReportSummaryDailyService
    {
        /// <summary>
        /// The camera list selects which counting rows survive the later join and supplies their
        /// branch and camera names. The branch ID list selects which sales transactions are loaded.
        /// Both come from MyHelper's role and company, not from companyCode, which this method does
        /// not read.
        /// </summary>
        public List<SummaryDailyVM> GetCompanySummaryDaily(string companyCode, DateTime startDate, DateTime endDate, Models.Company company, bool getRegional, List<long> siteInRegionList)
        {
            var cameraList = new List<Models.FFCamera>();
            var cameraIdList = new List<long>();
            var branchList = new List<Models.FFBranch>();
            var branchIdList = new List<long>();

            if (MyHelper.Role == "superadmin")
            {
                // Superadmin sees every camera that is attached to a branch (BranchId > 0) and not
                // marked with CompanyCode "New", plus every branch.
                cameraList = this.ffCameraRepository.GetMany(w => w.CompanyCode != "New" && w.BranchId > 0).ToList();
                cameraIdList = cameraList.Select(c => c.ID).ToList();
                branchList = this.ffbranchRepository.GetMany(b => b.ID > 0).ToList();
                branchIdList = branchList.Select(s => s.ID).ToList();
            }
            else if (MyHelper.Role == "reseller")
            {
                // In regional mode, cameras are fetched one site at a time, each filtered by the
                // reseller's company code. The branch list is the region's site list itself, so
                // branchList stays empty on this path.
                if (getRegional)
                {
                    foreach (var site in siteInRegionList)
                    {
                        var camList = this.ffCameraRepository.GetMany(c => c.BranchId == site && c.ResellerCompanyCode == company.CompanyCode).ToList();

                        if (camList != null)
                        {
                            cameraList.AddRange(camList);
                        }
                    }

                    cameraIdList = cameraList.Select(s => s.ID).ToList();
                    branchIdList = (siteInRegionList);

                }
                else
                {
                    cameraList = this.ffCameraRepository.GetMany(w => w.ResellerCompanyCode == company.CompanyCode).ToList();
                    cameraIdList = cameraList.Select(c => c.ID).ToList();
                    branchList = this.ffbranchRepository.GetMany(w => w.CompanyId == company.ID).ToList();
                    branchIdList = branchList.Select(s => s.ID).ToList();
                }

            }
            else if (MyHelper.Role == "user")
            {
                // A user's scope is the set of branches granted in the user access table. Cameras
                // from every granted branch are gathered into one list.
                var userDetail = this.userRepository.Get(w => w.UserName == MyHelper.UserName);
                var userAccessList = this.userAccessRepository.GetMany(w => w.UserId == userDetail.ID).ToList();

                foreach (var item in userAccessList)
                {
                    cameraList.AddRange(this.ffCameraRepository.GetMany(w => w.BranchId == item.BranchId).ToList());
                    foreach(var val in cameraList)
                    {
                        cameraIdList.Add(val.ID);
                    }
                    branchIdList.Add(item.BranchId) ;
                }
            }
            else
            {
                // All other roles are limited to the company code held in MyHelper, using the same
                // regional or whole-company split as resellers.
                if (getRegional)
                {
                    foreach (var site in siteInRegionList)
                    {
                        var camList = this.ffCameraRepository.GetMany(c => c.BranchId == site && c.CompanyCode == MyHelper.CompanyCode).ToList();

                        if (camList != null)
                        {
                            cameraList.AddRange(camList);
                        }
                    }

                    cameraIdList = cameraList.Select(s => s.ID).ToList();
                    branchIdList = (siteInRegionList);

                }
                else
                {
                    cameraList = this.ffCameraRepository.GetMany(c => c.CompanyCode == MyHelper.CompanyCode).ToList();
                    cameraIdList = cameraList.Select(s => s.ID).ToList();
                    branchList = this.ffbranchRepository.GetMany(b => b.CompanyId == company.ID).ToList();
                    branchIdList = branchList.Select(s => s.ID).ToList();
                }

            }





            var startDateTimestamp = Utility.ConvertToTimestamp(startDate.Date);
            // Adding one day to the end date makes the range reach the start of the day after
            // endDate, so data for the whole last day can fall inside it. For example, 1 to 3
            // March gives timestamps for 1 March 00:00 and 4 March 00:00.
            var endDateTimestamp = Utility.ConvertToTimestamp(endDate.Date.AddDays(1));


            var TotalCustomerDaily = this.ffReportSummaryDailyRepository.GetCountingLite(cameraIdList, startDateTimestamp, endDateTimestamp).ToList();


            // Each transaction's time is cut back to midnight of its date. A transaction then
            // matches a daily row only when that row's converted timestamp equals the same
            // midnight value.
            var SalesConversionHourly = this.ffEposTransactionDataRepository.GetEPosTransactionDataByBranchIds(branchIdList, startDate, endDate.AddDays(1))
                .Select(s => new SummaryHourlyVM()
                {
                    ValueDateTime = new DateTime(Utility.ConvertToDateTime(s.Timestamp).Year, Utility.ConvertToDateTime(s.Timestamp).Month, Utility.ConvertToDateTime(s.Timestamp).Day, 0, 0, 0),
                    BranchId = s.BranchId,
                    TransactionCount = s.TransactionCount,
                    SalesAmount = s.SalesAmount
                })
                .OrderBy(o => o.BranchId)
                .ThenBy(o => o.ValueDateTime)
                .ToList();

            var summaryDailyVMList = new List<SummaryDailyVM>();

            // This is an inner join on camera ID, so counting rows for cameras outside cameraList
            // are dropped.
            foreach (var dailyCamera in TotalCustomerDaily.Join(cameraList, c => c.CameraId, b => b.ID, (c, b) => new { c, b }))
            {
                var summaryDailyVM = new SummaryDailyVM();
                summaryDailyVM.AverageVisitDuration = dailyCamera.c.AverageVisitDuration;
                summaryDailyVM.BranchId = dailyCamera.b.BranchId;
                summaryDailyVM.BranchName = dailyCamera.b.BranchName;
                summaryDailyVM.CameraId = dailyCamera.b.ID;
                summaryDailyVM.CameraName = dailyCamera.b.CameraName;
                summaryDailyVM.CompanyId = dailyCamera.c.CompanyId;
                summaryDailyVM.Date = dailyCamera.c.Date;
                summaryDailyVM.FifteenMinWifiCount = dailyCamera.c.FifteenMinWifiCount;
                summaryDailyVM.MonthlyCustomer = dailyCamera.c.MonthlyCustomer;
                summaryDailyVM.NewCustomer = dailyCamera.c.NewCustomer;
                summaryDailyVM.OutsideTraffic = dailyCamera.c.OutsideTraffic;
                summaryDailyVM.OverWifiCount = dailyCamera.c.OverWifiCount;
                summaryDailyVM.ThirteenMinWifiCount = dailyCamera.c.ThirteenMinWifiCount;
                summaryDailyVM.TurnInRate = dailyCamera.c.TurnInRate;
                summaryDailyVM.ValueIn = dailyCamera.c.ValueIn;
                summaryDailyVM.ValueOut = dailyCamera.c.ValueOut;
                summaryDailyVM.WeeklyCustomer = dailyCamera.c.WeeklyCustomer;
                summaryDailyVM.ValueDateTime = Utility.ConvertToDateTime(dailyCamera.c.Timestamp);

                summaryDailyVMList.Add(summaryDailyVM);
            }


            var removeDataSummaryDailyVMLists = new List<SummaryDailyVM>();
            SummaryDailyVM removeDataSummaryDailyVMList = new SummaryDailyVM();
            // Rows are visited in join order, before sorting. The first camera row for a branch
            // and day takes all of that branch-day's transactions.
            for (int i=0 ; i < summaryDailyVMList.Count(); i++ )
            {
                removeDataSummaryDailyVMList = summaryDailyVMList[i];
                int totalCount = 0;
                for (int j=0; j<SalesConversionHourly.Count(); j++)
                {
                    var hourlyData = SalesConversionHourly[j];
                    if (hourlyData.BranchId == removeDataSummaryDailyVMList.BranchId && hourlyData.ValueDateTime == removeDataSummaryDailyVMList.ValueDateTime)
                    {
                            totalCount = totalCount + hourlyData.TransactionCount;
                            //remove data
                            SalesConversionHourly[j].Timestamp = 0;
                            SalesConversionHourly[j].TransactionCount = 0;
                    }
                }

                removeDataSummaryDailyVMList.TransactionCount = totalCount;
                // Conversion is transactions per hundred people counted in, rounded to two
                // decimals. For example, 14 transactions with ValueIn 200 gives 7.00. A ValueIn of
                // 0 gives 0 instead of dividing by zero.
                removeDataSummaryDailyVMList.SalesConversion = removeDataSummaryDailyVMList.ValueIn == 0 ? 0 : Math.Round((totalCount * 100) / (Double)removeDataSummaryDailyVMList.ValueIn, 2);
                removeDataSummaryDailyVMLists.Add(removeDataSummaryDailyVMList);
            }

            // The final order is branch, then camera, then date.
            removeDataSummaryDailyVMLists = removeDataSummaryDailyVMLists.OrderBy(o => o.BranchId).ThenBy(o => o.CameraId).ThenBy(o => o.ValueDateTime).ToList();


            var totalCountListVM = removeDataSummaryDailyVMLists;



            return totalCountListVM;
        }

        /// <summary>
        /// The counting rows are returned without a join, so they carry no camera or branch names
        /// here. Each distinct camera is looked up once by ID.
        /// </summary>
        public List<SummaryDailyVM> AnalyticReportDataByDayinExport(List<long> ids, DateTime startDate, DateTime endDate)
        {
            var startDateTimestamp = Utility.ConvertToTimestamp(startDate.Date);
            var endDateTimestamp = Utility.ConvertToTimestamp(endDate.Date.AddDays(1));

            List<SummaryDailyVM> customerCountingData = this.ffReportSummaryDailyRepository.GetCountingLite(ids, startDateTimestamp, endDateTimestamp).ToList();

            IEnumerable<long> distinctCameraList = customerCountingData.Select(s => s.CameraId).Distinct();

            foreach (var id in distinctCameraList)
            {
                var camera = this.ffCameraRepository.GetById(id);
                // Camera IDs with no matching camera record keep their rows unchanged.
                if (camera != null)
                {
                    if (camera.CounterCameraType == "wifi")
                    {
                        // The result of this line is discarded, but ToList forces the deferred
                        // Select to run. Its lambda sets ValueIn to 0 on each of this camera's
                        // rows in customerCountingData, which is the list this method returns.
                        var wifiCounting = customerCountingData.Where(w => w.CameraId == id).Select(c => { c.ValueIn = 0; return c; }).ToList();

                    }
                }
            }

            return customerCountingData;
        }
    }
}
