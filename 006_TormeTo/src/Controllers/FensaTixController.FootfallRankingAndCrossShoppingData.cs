/*
 * Serves JSON for footfall ranking pages and cross-shopping reports. The first six actions read a
 * footfall list already cached in session under "data" or "dataLastYear", then filter and sort it;
 * the two table actions also write a rank onto each item. The date-range actions parse "d/M/yyyy"
 * strings and hand off to the composite, cross-shopper and camera services, choosing a branch or a
 * camera path. WeeklyStandardTableRanking instead works out an average turn-in rate for every
 * visible camera and ranks them itself. The last actions check whether a per-company PDF exists,
 * or store client-chosen values in session.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Hosting;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        [HttpPost]
        [AllowAnonymous]
        public JsonResult CompanyWideFootfallReportDescendingData()
        {
            // Throws if nothing was stored under "data" in this session, because the list is cast
            // and then used directly.
            var data = (List<FFCameraCountingValueDifferenceWeekViewModel>)Session["data"];

            // Sorting happens before filtering, and ties on ValueIn are broken by branch name:
            // values 120 (C), 80 (B) and 80 (A) come out as C, A, B.
            var dataOutPut = data
                .OrderByDescending(o => o.ValueIn).ThenBy(c => c.Branch).Where(w => w.Branch != null && w.ValueIn > 0).ToList();

            return new JsonResult { Data = dataOutPut, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [HttpPost]
        [AllowAnonymous]
        public JsonResult CompanyWideFootfallReportAscendingData()
        {
            var data = (List<FFCameraCountingValueDifferenceWeekViewModel>)Session["data"];

            // Same filter as the descending action but lowest footfall first, so rows with ValueIn
            // of zero or less never appear.
            var dataOutPut = data
                .OrderBy(o => o.ValueIn).ThenBy(c => c.Branch).Where(w => w.Branch != null && w.ValueIn > 0).ToList();

            return new JsonResult { Data = dataOutPut, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [HttpPost]
        [AllowAnonymous]
        public JsonResult CompanyWideFootfallReportRiseData()
        {
            var data = (List<FFCameraCountingValueDifferenceWeekViewModel>)Session["data"];

            // Keeps only branches with footfall that also grew (Difference > 0), largest growth
            // first.
            var dataOutPut = data
                .OrderByDescending(o => o.Difference).ThenBy(c => c.Branch).Where(w => w.Branch != null && w.ValueIn > 0 && w.Difference > 0).ToList();

            return new JsonResult { Data = dataOutPut, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [HttpPost]
        [AllowAnonymous]
        public JsonResult CompanyWideFootfallReportDropData()
        {
            var data = (List<FFCameraCountingValueDifferenceWeekViewModel>)Session["data"];

            // Unlike the rise list, this one has no ValueIn filter, so a branch with zero footfall
            // and zero difference lands here but never in the rise list.
            var dataOutPut = data
                .OrderBy(o => o.Difference).ThenBy(c => c.Branch).Where(w => w.Branch != null && w.Difference <= 0).ToList();

            return new JsonResult { Data = dataOutPut, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [HttpPost]
        [AllowAnonymous]
        public JsonResult CompanyWideFootfallTable()
        {
            var data = (List<FFCameraCountingValueDifferenceWeekViewModel>)base.Session["data"];
            // The ranking list holds the same objects as data, so the Rank values set below show
            // up in the branch-ordered list that is returned.
            var data_ranking = data.OrderByDescending(o => o.TurnInRate).ThenBy(c => c.Branch).Where(w => w.Branch != null).ToList();

            //set rank
            for (int i = 0; i < data_ranking.Count(); i++)
            {
                // Ranks are 1-based by descending TurnInRate; equal rates still get distinct
                // ranks, in branch-name order.
                data_ranking[i].Rank = i + 1;
            }

            // The response is in branch-name order, and each row carries its turn-in rank as a
            // field.
            data = data.OrderBy(o => o.Branch).Where(w => w.Branch != null).ToList();

            return new JsonResult { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [HttpPost]
        [AllowAnonymous]
        public JsonResult CompanyWideFootfallTableLastYear()
        {
            // Same ranking as CompanyWideFootfallTable, applied to the list stored under
            // "dataLastYear".
            var data = (List<FFCameraCountingValueDifferenceWeekViewModel>)base.Session["dataLastYear"];
            var data_ranking = data.OrderByDescending(o => o.TurnInRate).ThenBy(c => c.Branch).Where(w => w.Branch != null).ToList();

            //set rank
            for (int i = 0; i < data_ranking.Count(); i++)
            {
                data_ranking[i].Rank = i + 1;
            }

            data = data.OrderBy(o => o.Branch).Where(w => w.Branch != null).ToList();

            return new JsonResult { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }


        [HttpGet]
        [AllowAnonymous]
        public JsonResult WeeklyStandardTableRankingNew(string startDate, string endDate, long branchId = 0, long cameraId = 0)
        {
            // ParseExact throws FormatException for any string not in day/month/year form, such as
            // an ISO date.
            DateTime start_date = DateTime.ParseExact(startDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            DateTime end_date = DateTime.ParseExact(endDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);

            // A branch ID takes precedence, so the camera ID is ignored whenever both are
            // positive.
            if (branchId > 0)
            {
                var ranking = new StoreFrontConvertionDataRanking();
                ranking = ffCompositeService.GetWeeklyStandardTableRanking(branchId, start_date, end_date);
                return new JsonResult { Data = ranking, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            else if (cameraId > 0)
            {
                var ranking = new StoreFrontConvertionDataRanking();
                ranking = ffCompositeService.GetWeeklyStandardTableRankingByCam(cameraId, start_date, end_date);
                return new JsonResult { Data = ranking, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }

            // With neither ID positive, the client gets an empty string instead of a ranking
            // object.
            return new JsonResult { Data = "", JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [HttpGet]
        [AllowAnonymous]
        public JsonResult WeeklyStandardTableRanking(string camera, DateTime startDate, DateTime endDate)
        {
            IEnumerable<FFCamera> cameras = null;
            // The role picks which cameras are ranked: every camera for "superadmin", a fixed ID
            // list for "demo", and the caller's company cameras otherwise.
            if (MyHelper.Role == "superadmin")
            {
                cameras = ffCameraService.GetAllCameras();
            }
            else if (MyHelper.Role == "demo")
            {
                var ids = new List<long>();
                ids.Add(303);
                ids.Add(410);
                ids.Add(397);
                ids.Add(398);
                ids.Add(395);
                ids.Add(407);

                cameras = ffCameraService.GetCameras(c => ids.Contains(c.ID)).ToList();
            }
            else
            {
                cameras = ffCameraService.GetAllCameras(MyHelper.CompanyCode, null);
            }

            var combine = new StoreFrontConversionCombine();
            var dataAllAverageCamera = new List<CameraAverageTurnInRate>();

            int total = cameras.Count();
            foreach (var cam in cameras)
            {
                // Each camera is looked up by name, and the conversion and counting lists it
                // returns are read in parallel by index.
                combine = this.getStoreFrontConversionCombine(cam.CameraName, startDate, endDate);

                float totalrate = 0;
                for (int i = 0; i < combine.StoreFrontConversion.Count(); i++)
                {
                    float trate = 0;
                    // A day with zero outside traffic adds a rate of 0 but is still counted in the
                    // divisor below, which pulls the average down. Example: ValueIn 30 with
                    // OutsideTraffic 200 gives 15.
                    if (combine.StoreFrontConversion[i].OutsideTraffic != 0)
                        trate = combine.Countings[i].ValueIn * 100 / combine.StoreFrontConversion[i].OutsideTraffic;

                    totalrate += trate;
                }

                // The average is over all conversion entries, for instance daily rates of 15, 0
                // and 30 averaging 15.
                float average = totalrate / combine.StoreFrontConversion.Count();

                var averageCamera = new CameraAverageTurnInRate();
                averageCamera.camera = cam.CameraName;
                averageCamera.averageTurnInRate = average;
                dataAllAverageCamera.Add(averageCamera);
            }

            var tmp = dataAllAverageCamera.OrderByDescending(o => o.averageTurnInRate).ToList();

            var ranking = new StoreFrontConvertionDataRanking();
            // Average, highest, lowest and total are taken over all visible cameras, not only the
            // requested one.
            ranking.average = dataAllAverageCamera.Average(a => a.averageTurnInRate);

            ranking.highest = dataAllAverageCamera.Max(m => m.averageTurnInRate);
            ranking.lowest = dataAllAverageCamera.Min(m => m.averageTurnInRate);
            ranking.totalBranch = dataAllAverageCamera.Count();
            for (int i = 0; i < tmp.Count; i++)
            {
                // The rank is the 1-based position in descending average order. If the name is not
                // found, ranking and thisStore keep their defaults; if it occurs more than once,
                // the last match wins.
                if (tmp[i].camera == camera)
                {
                    ranking.ranking = i + 1;
                    ranking.thisStore = tmp[i].averageTurnInRate;
                }
            }

            var jsonResult = new JsonResult { Data = ranking, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            return jsonResult;

        }

        [HttpGet]
        public JsonResult CrossShoppingDailyData(string startDate, string endDate, long branchId = 0, long cameraId = 0)
        {
            DateTime start_date = DateTime.ParseExact(startDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            DateTime end_date = DateTime.ParseExact(endDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            if (branchId > 0)
            {
                List<FFCrossShopperVM> data = ffCrossShopperService.GetCrossShoppingDailyData(branchId, start_date, end_date);
                return new JsonResult { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            else if (cameraId > 0)
            {
                // Cross-shopping data is held per branch, so a camera ID is first resolved to its
                // branch.
                var cam = ffCameraService.GetCameraById(cameraId);
                List<FFCrossShopperVM> data = ffCrossShopperService.GetCrossShoppingDailyData(cam.BranchId, start_date, end_date);
                return new JsonResult { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }

            return new JsonResult { Data = "", JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [HttpGet]
        public JsonResult CrossShoppingData(long branchId, string startDate, string endDate)
        {


            DateTime start_date = DateTime.ParseExact(startDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            DateTime end_date = DateTime.ParseExact(endDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            var data = new List<FFCrossShopperVM>();
            // -1 means every branch of the current company; the results are joined in branch ID
            // order.
            if (branchId == -1)
            {
                var branches = ffCompositeService.GetAllBranchesOrderByID(MyHelper.CompanyCode, false);
                var data2 = new List<FFCrossShopperVM>();
                foreach (var b in branches)
                {
                    data2 = ffCrossShopperService.GetCrossShoppingData(b.ID, start_date, end_date);
                    foreach (var d in data2)
                    {
                        data.Add(d);
                    }
                }
            }
            else
            {
                data = ffCrossShopperService.GetCrossShoppingData(branchId, start_date, end_date);
            }

            // The link name comes from the branch ID and the start date with slashes swapped for
            // dashes, so -1 yields a name beginning "-1_".
            var link = "Fensatix\\csv\\" + branchId + "_" + startDate.Replace("/", "-") + "_CrossShopping.csv";
            var res = Utility.Root() + link;


            var mdl = new CrossShoppingViewModel();
            mdl.Countings = data;
            // A leading slash makes the relative link root-based for the client.
            mdl.Link = "/" + link;

            return new JsonResult { Data = mdl, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [HttpGet]
        [AllowAnonymous]
        public JsonResult ViewPDF(string pageTitle)
        {
            // The URL and the disk path point at the same per-company PDF; "#" is returned when
            // the file is missing, giving the client a placeholder link.
            var urlApp = "/FensaTix/" + MyHelper.CompanyName + "/" + pageTitle + ".pdf";
            var filePath = Utility.Root() + "FensaTix\\" + MyHelper.CompanyName + "\\" + pageTitle + ".pdf";
            var exists = System.IO.File.Exists(filePath);
            if (!exists)
            {
                urlApp = "#";
            }

            return new JsonResult { Data = urlApp, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [HttpGet]
        [AllowAnonymous]
        public void SetSessionStore(string store)
        {
            // Stores the raw client string unchecked, overwriting any earlier value for this
            // session.
            this.Session["store"] = store;
        }

        [HttpGet]
        [AllowAnonymous]
        public void SetSessionfinancialWeekDate(string financialWeekDate, string dateFormat, string firstDayOfWeek)
        {
            // All three values are stored as plain strings without parsing, so any format check is
            // left to whatever reads them back.
            this.Session["financialWeekDate"] = financialWeekDate;
            this.Session["dateFormat"] = dateFormat;
            this.Session["firstDayOfWeek"] = firstDayOfWeek;
        }
    }
}
