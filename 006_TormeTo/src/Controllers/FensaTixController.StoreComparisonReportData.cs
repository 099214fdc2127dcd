/*
 * Builds a JSON comparison of footfall metrics between two groups of store branches over a date
 * range. The caller's role decides which branch IDs are permitted, and the comma-separated ID list
 * for each group is parsed and filtered down to those IDs. Daily summary rows for all requested
 * branches are averaged per branch, and those per-branch figures are then averaged again per
 * group. A third series gives each group-two metric as a percentage change from group one. The
 * three series are returned together inside one chart view model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Security.Cryptography;
using TormeTo.Helper;
using System.Web.Mvc;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using TormeTo.Services.CompositeService;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Dates must be in dd/MM/yyyy form and both group lists must be comma-separated numeric
        /// branch IDs. ParseExact and Convert.ToInt64 throw on anything else, including an empty
        /// list string, which splits into one empty element.
        /// </summary>
        [HttpGet]
        public JsonResult GetStoreComparisonReport(string start, string end, string groupOneList, string groupTwoList)
        {
            List<ChartViewModel> viewModelList = new List<ChartViewModel>();
            List<FFBranch> branches = null;
            List<long> branchIdList = new List<long>();
            List<string> branchCodeList = new List<string>();
            List<string> branchNameList = new List<string>();
            List<string> labelList = new List<string>();
            // Holds every branch the caller may see and is used below to drop requested IDs
            // outside the caller's scope. A role other than the three handled here leaves it
            // empty, so both groups end up with no data.
            HashSet<long> permittedBranchIds = new HashSet<long>();
            string preValue = "";
            if (MyHelper.Role == "superadmin")
            {
                branches = ffCompositeService.GetAllBranches().ToList();
                for (int i = 0; i < branches.Count; i++)
                {
                    permittedBranchIds.Add(branches[i].ID);
                    string currentValue = "";
                    currentValue = branches[i].BranchName;
                    // An entry goes into the ID, name and code lists only when its name differs
                    // from the previous entry's name. Adjacent branches with the same name are
                    // therefore listed once (names A, A, B give two entries), while
                    // permittedBranchIds still receives every ID.
                    if (preValue != currentValue)
                    {
                        preValue = branches[i].BranchName;
                        branchIdList.Add(branches[i].ID);
                        branchNameList.Add(branches[i].BranchName);
                        branchCodeList.Add(branches[i].BranchCode);
                    }
                }
            }
            else if (MyHelper.Role == "admin" || MyHelper.Role == "reseller")
            {
                // Admins and resellers are limited to the branches of their own company.
                branches = ffCompositeService.GetAllBranches(MyHelper.CompanyCode, false).ToList();
                for (int i = 0; i < branches.Count; i++)
                {
                    permittedBranchIds.Add(branches[i].ID);
                    string currentValue = "";
                    currentValue = branches[i].BranchName;
                    if (preValue != currentValue)
                    {
                        preValue = branches[i].BranchName;
                        branchIdList.Add(branches[i].ID);
                        branchNameList.Add(branches[i].BranchName);
                        branchCodeList.Add(branches[i].BranchCode);
                    }
                }
            }
            else if (MyHelper.Role == "user")
            {
                string companyCode = MyHelper.CompanyCode;
                Company com = companyService.GetCompany(companyCode);
                User user = userService.GetUser(MyHelper.UserName);
                // Plain users see only the branches granted to them, each looked up by its ID.
                var grantedList = ffUserAccessService.GetAllUserGrantedList(user.ID);
                foreach (var item in grantedList)
                {
                    FFBranch branch = ffBranchService.GetBranchByBranchId(item.BranchId);
                    permittedBranchIds.Add(branch.ID);
                    string currentValue = "";
                    currentValue = branch.BranchName;
                    if (preValue != currentValue)
                    {
                        preValue = branch.BranchName;
                        branchIdList.Add(branch.ID);
                        branchNameList.Add(branch.BranchName);
                        branchCodeList.Add(branch.BranchCode);
                    }
                }
            }
            DateTime sdt = DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            DateTime edt = DateTime.ParseExact(end, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            // The parsed dates are midnight of each day, and these timestamps are compared
            // directly with the summary rows' Date values below, inclusive at both ends.
            var longStart = Utility.ConvertToTimestamp(sdt);
            var longEnd = Utility.ConvertToTimestamp(edt);

            SeriesVM<int> firstData = new SeriesVM<int>()
            {
                ValueIn = new List<long>(),
                OutsideTraffic = new List<long>(),
                TIR = new List<double>(),
                VisitDuration = new List<double>(),
                ReturningRate = new List<double>(),
                SalesConversion = new List<double>(),
                ReturnCust = new List<double>(),
                NewCust = new List<double>()
            };

            SeriesVM<int> secondData = new SeriesVM<int>()
            {
                ValueIn = new List<long>(),
                OutsideTraffic = new List<long>(),
                TIR = new List<double>(),
                VisitDuration = new List<double>(),
                ReturningRate = new List<double>(),
                SalesConversion = new List<double>(),
                ReturnCust = new List<double>(),
                NewCust = new List<double>()
            };

            // Holds the percentage changes of group two against group one rather than raw values.
            SeriesVM<double> differcesData = new SeriesVM<double>()
            {
                DifferencesInFF = 0,
                DifferencesInOT = 0,
                TIR = new List<double>(),
                VisitDuration = new List<double>(),
                ReturningRate = new List<double>(),
                SalesConversion = new List<double>()
            };

            List<long> branchList = new List<long>();
            var groupOneBranchIdStringList = groupOneList.Split(new char[] { ',' });
            // Requested IDs outside permittedBranchIds are dropped without error. Both groups feed
            // branchList, so a single query fetches rows for either group.
            List<long> groupOneBranchIdList = groupOneBranchIdStringList != null ? groupOneBranchIdStringList.Select(x => Convert.ToInt64(x)).Where(x => permittedBranchIds.Contains(x)).ToList() : null;
            if (groupOneBranchIdList != null)
                branchList.AddRange(groupOneBranchIdList);

            var groupTwoBranchIdStringList = groupTwoList.Split(new char[] { ',' });
            List<long> groupTwoBranchIdList = groupTwoBranchIdStringList != null ? groupTwoBranchIdStringList.Select(x => Convert.ToInt64(x)).Where(x => permittedBranchIds.Contains(x)).ToList() : null;

            if (groupTwoBranchIdList != null)
                branchList.AddRange(groupTwoBranchIdList);
            // Rows whose ValueIn is zero or less are excluded before averaging, so those days do
            // not lower a branch's averages. Each branch then gets averages of its daily figures.
            // For turn-in, 30 in and 70 outside give 30.00. For customers, ValueIn 100 with 30 new
            // and 10 weekly gives a returning rate of 25 and a new rate of 75. Sales conversion
            // divides average transactions by the truncated average ValueIn, so 12 over 48.7
            // becomes 12/48*100 = 25.
            var gByAll = ffbranchSummaryDailyReportService.GetMany(g => g.Date >= longStart && g.Date <= longEnd  && branchList.Contains(g.BranchId) && g.ValueIn>0)
                .GroupBy(g => g.BranchId).Select(s => new BranchSummaryDailyReportViewModel()
                {
                    BranchId = s.Key,
                    ValueIn = (int)s.Average(a => a.ValueIn),
                    OutsideTraffic = (int)s.Average(a => a.OutsideTraffic),
                    TurnInRate = s.Average(a => a.OutsideTraffic) == 0 ? 0 : Math.Round(s.Average(a => a.ValueIn) * (double)1 * 100 / (s.Average(a => a.ValueIn) + s.Average(a => a.OutsideTraffic)), 2),
                    VisitDuration = s.Average(a => a.AverageDwellTime),
                    ReturningRate = s.Average(v => v.NewCustomer) + s.Average(v => v.WeeklyCustomer) == 0 ? 0 : (Double)Math.Round(s.Average(v => v.ValueIn) * s.Average(v => v.WeeklyCustomer) / (s.Average(v => v.NewCustomer) + s.Average(v => v.WeeklyCustomer)), 2),
                    NewCustomerRate = s.Average(v => v.NewCustomer) + s.Average(v => v.WeeklyCustomer) == 0 ? 0 : (Double)Math.Round(s.Average(v => v.ValueIn) * s.Average(v => v.NewCustomer) / (s.Average(v => v.NewCustomer) + s.Average(v => v.WeeklyCustomer)), 2),
                    SalesConversion = s.Average(a => a.TransactionCount) / (int)s.Average(a => a.ValueIn) * 100
                });
            // DefaultIfEmpty supplies a single default view model when no selected branch in group
            // one has rows, which keeps Average from throwing. Group totals are unweighted
            // averages of the per-branch averages, so a small branch counts as much as a large
            // one. gByAll is a deferred query and is evaluated again for group two.
            var commonData = gByAll.Where(w => groupOneBranchIdList.Contains(w.BranchId)).ToList().DefaultIfEmpty(new BranchSummaryDailyReportViewModel());
            firstData.visitorTotal = (int)commonData.Average(a => a.ValueIn);
            firstData.OutsideTrafficTotal = (int)commonData.Average(a => a.OutsideTraffic);
            // The turn-in rate is recomputed from the truncated group averages rather than
            // averaged from branch rates. For example, 40 visitors and 60 outside give 40.00, and
            // zero outside traffic gives 0.
            firstData.TurnInRateTotal = (int)commonData.Average(a => a.OutsideTraffic) == 0 ? 0 : Math.Round(((int)commonData.Average(a => a.ValueIn) * (double)1 * 100 / ((int)commonData.Average(a => a.ValueIn) + (int)commonData.Average(a => a.OutsideTraffic))), 2);
            firstData.VisitDurationTotal = commonData.Average(a => a.VisitDuration);
            firstData.ReturnCustomerRate = commonData.Average(a => a.ReturningRate);
            firstData.SalesConversionTotal = commonData.Average(a => a.SalesConversion);
            firstData.NewCustomerRate = commonData.Average(a => a.NewCustomerRate);

            var groupTwoData = gByAll.Where(w => groupTwoBranchIdList.Contains(w.BranchId)).ToList().DefaultIfEmpty(new BranchSummaryDailyReportViewModel());
            secondData.visitorTotal = (int)groupTwoData.Average(a => a.ValueIn);
            secondData.OutsideTrafficTotal = (int)groupTwoData.Average(a => a.OutsideTraffic);
            secondData.TurnInRateTotal = (int)groupTwoData.Average(a => a.OutsideTraffic) == 0 ? 0 : Math.Round(((int)groupTwoData.Average(a => a.ValueIn) * (double)1 * 100 / ((int)groupTwoData.Average(a => a.ValueIn) + (int)groupTwoData.Average(a => a.OutsideTraffic))), 2);
            secondData.VisitDurationTotal = groupTwoData.Average(a => a.VisitDuration);
            secondData.ReturnCustomerRate = groupTwoData.Average(a => a.ReturningRate);
            secondData.SalesConversionTotal = groupTwoData.Average(a => a.SalesConversion);
            secondData.NewCustomerRate = groupTwoData.Average(a => a.NewCustomerRate);
            // Each difference is group two's percentage change from group one. For example, 200
            // visitors against 250 gives 25. A zero group-one value yields 0 instead of dividing
            // by zero.
            differcesData.DifferencesInFF = firstData.visitorTotal != 0 ? (Convert.ToDouble(secondData.visitorTotal - firstData.visitorTotal) / Convert.ToDouble(firstData.visitorTotal) * 100) : 0;
            differcesData.DifferencesInOT = firstData.OutsideTrafficTotal != 0 ? (Convert.ToDouble(secondData.OutsideTrafficTotal - firstData.OutsideTrafficTotal) / Convert.ToDouble(firstData.OutsideTrafficTotal) * 100) : 0;
            differcesData.TurnInRateTotal = firstData.TurnInRateTotal != 0 ? ((secondData.TurnInRateTotal - firstData.TurnInRateTotal) / firstData.TurnInRateTotal * 100) : 0;
            differcesData.VisitDurationTotal = firstData.VisitDurationTotal != 0 ? ((secondData.VisitDurationTotal - firstData.VisitDurationTotal) / firstData.VisitDurationTotal * 100) : 0;
            differcesData.ReturnCustomerRate = firstData.ReturnCustomerRate != 0 ? ((secondData.ReturnCustomerRate - firstData.ReturnCustomerRate) / firstData.ReturnCustomerRate * 100) : 0;
            differcesData.SalesConversionTotal = firstData.SalesConversionTotal != 0 ? ((secondData.SalesConversionTotal - firstData.SalesConversionTotal) / firstData.SalesConversionTotal * 100) : 0;

            ChartViewModel data = new ChartViewModel();
            // The series are ordered group one, group two, then the differences.
            data.series = new List<SeriesVM>() { firstData, secondData, differcesData };

            viewModelList.Add(data);
            // AllowGet is required because MVC's JsonResult otherwise refuses to serve JSON to GET
            // requests, and this action is reached by GET.
            JsonResult result = new JsonResult()
            {
                Data = viewModelList,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
            return result;
        }
    }
}
