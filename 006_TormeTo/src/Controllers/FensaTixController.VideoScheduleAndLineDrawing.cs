/*
 * Renders a PNG overlay of counting lines for a camera view and serves the video schedule and
 * counter report pages. GetDrawingImage turns its string query values into integers and draws onto
 * a new bitmap. It draws two blue horizontal lines, a red pair of lines or arcs between yfirst and
 * ylast filled with translucent red, and dark shading outside the left and right bounds, then
 * returns the bitmap as PNG. ViewSchedule picks schedule rows by role, adds rows for cameras not
 * already among them, and copies accuracy figures into rows with status 4. ViewSchedule and
 * ViewSchedule3 store MenuId and indexlist in session, and Delete reads them back so its redirect
 * returns to ViewSchedule with the same values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TormeTo.Models;

using Telerik.Reporting;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Services;

using TormeTo.Helper;
using TormeTo.ViewModel;
using Newtonsoft.Json;

using System.IO;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;
using MongoDB.Driver;
using System.Diagnostics;
using TormeTo.Services.SingularService;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Web.Script.Serialization;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        #region "GetHorizontalLine"
        [HttpGet]
        public FileResult GetDrawingImage(string Width, string Height, string Left, string Right, string Top, string Bottom, string Yfirst, string Ylast,string Radius)
        {
            // Convert.ToInt32 turns a missing (null) value into 0 and throws FormatException on
            // non-numeric text, so a zero Width or Height makes the Bitmap constructor below
            // throw.
            int width = Convert.ToInt32(Width);
            int height = Convert.ToInt32(Height);
            int left = Convert.ToInt32(Left);
            int right = Convert.ToInt32(Right);
            int top = Convert.ToInt32(Top);
            int bottom = Convert.ToInt32(Bottom);
            int yfirst = Convert.ToInt32(Yfirst);
            int ylast = Convert.ToInt32(Ylast);
            int radius = Convert.ToInt32(Radius);
            Bitmap image = new Bitmap(width, height);

            Point top1 = new Point(0, top);
            Point top2 = new Point(width, top);
            Point bottom1 = new Point(0, bottom);
            Point bottom2 = new Point(width, bottom);
            Point yFirst1 = new Point(0, yfirst);
            // The red straight lines and the red rectangle always end at x = 320, whatever the
            // width value.
            Point yFirst2 = new Point(320, yfirst);
            Point yLast1 = new Point(0, ylast);
            Point yLast2 = new Point(320, ylast);
            
            Graphics g = Graphics.FromImage(image);// Create a new Graphics
            Pen pen = new Pen(Color.FromArgb(0, 188, 255), 4);             // Pens are used to define color and width of lines
            g.DrawLine(pen, top1, top2);
            g.DrawLine(pen, bottom1, bottom2);
            // Both gradient colours are the same red at alpha 70, so the brush paints a flat
            // translucent red; the two points only set a gradient direction.
            LinearGradientBrush b1 = new LinearGradientBrush(new Point(left,right), new Point(yfirst, ylast),
                Color.FromArgb(70, 255, 0, 0), Color.FromArgb(70, 255, 0, 0));
            Rectangle ovalRect = new Rectangle(0, yfirst, 320, ylast - yfirst);
            Pen pen2 = new Pen(Color.FromArgb(255, 50, 50), 4); 
            // The sign of radius picks the shape: 0 gives straight lines with a filled rectangle,
            // a negative value gives arcs bowing upward, and a positive value gives arcs bowing
            // downward.
            if (radius == 0)
            {
                g.DrawLine(pen2, yFirst1, yFirst2);
                g.DrawLine(pen2, yLast1, yLast2);
                g.FillRectangle(b1, ovalRect);
            }
            else if(radius < 0)
            {
                radius = -radius;
                // The x expression reduces to (left + right) / 2 - (radius - left), so the ellipse
                // is centred between left and right and is 2 * (radius - left) wide. For example,
                // with left 40, right 280 and radius 100, the arc spans x 100 to 220 and is 100
                // high. The sweep from 0 to -180 degrees draws the upper half, so its top touches
                // yfirst.
                g.DrawArc(pen2, ((width + left - (width - right)) / 2) - (radius - left), yfirst, (radius - left) * 2, radius, 0, -180);
                g.DrawArc(pen2, ((width + left - (width - right)) / 2) - (radius - left), ylast, (radius - left) * 2, radius, 0, -180);
                GraphicsPath gp = new GraphicsPath(); //Create path
                gp.AddArc(((width + left - (width - right)) / 2) - (radius - left), yfirst, (radius - left) * 2, radius, 0, -180f);
                gp.AddArc(((width + left - (width - right)) / 2) - (radius - left), ylast, (radius - left) * 2, radius, 0, -180f);
                // Both arcs are added to one open figure, so the path joins the end of the first
                // to the start of the second. The clip and fill cover the band between the two
                // curves.
                g.Clip = new Region(gp);
                g.FillRegion(b1, g.Clip);
            }
            else if (radius > 0)
            {
                // The bounding box starts radius pixels above yfirst and the 0 to 180 sweep draws
                // the lower half, so the lowest point of each arc lands on yfirst or ylast.
                g.DrawArc(pen2, ((width + left - (width - right)) / 2) - (radius - left), yfirst - radius, (radius - left) * 2, radius, 0, 180);
                g.DrawArc(pen2, ((width + left - (width - right)) / 2) - (radius - left), ylast-radius, (radius - left) * 2, radius, 0, 180);
                GraphicsPath gp = new GraphicsPath(); //Create path
                gp.AddArc(((width + left - (width - right)) / 2) - (radius - left), yfirst - radius, (radius - left) * 2, radius, 0, 180);
                gp.AddArc(((width + left - (width - right)) / 2) - (radius - left), ylast - radius, (radius - left) * 2, radius, 0, 180);
                g.Clip = new Region(gp);
                g.FillRegion(b1, g.Clip);
            }
            // Clears the arc clip so the side shading below is not limited to the band between the
            // arcs.
            g.ResetClip();
            LinearGradientBrush b2 = new LinearGradientBrush(new Point(0, left), new Point(top, bottom),
                Color.FromArgb(120, 0, 0, 0), Color.FromArgb(120, 0, 0, 0));
            LinearGradientBrush b3 = new LinearGradientBrush(new Point(right, width), new Point(top, bottom),
                Color.FromArgb(120, 0, 0, 0), Color.FromArgb(120, 0, 0, 0));
            // The dark alpha-120 bands cover x 0 to left and right to width. They start 2 pixels
            // below top and stop 2 pixels above bottom, so they do not paint over the 4-pixel blue
            // lines centred on those rows.
            g.FillRectangle(b2, 0, top + 2, left, bottom - top - 4);
            g.FillRectangle(b3, right, top + 2, width - right, bottom - top - 4);
            using (MemoryStream memory = new MemoryStream())
            {
                // Turns any pure white pixels transparent before PNG encoding.
                image.MakeTransparent(Color.White);//This part is where the transparency happens.
                Image bmp2 = image;
                bmp2.Save(memory, System.Drawing.Imaging.ImageFormat.Png);

                // The byte array from GetBuffer stays usable after the using block disposes the
                // stream.
                return File(memory.GetBuffer(), "image/png");
            }
        }
        #endregion

        public ActionResult ViewSchedule()
        {
            // The menu values are kept in session so Delete can redirect back to this page with
            // them.
            Session["droplistnum"] = Request.QueryString["MenuId"];
            Session["indexlist"] = Request.QueryString["indexlist"];
            List<AccuracyAuditViewModel> model;
            // The superadmin check is case-sensitive, while the demo check lowercases the role
            // first.
            if (MyHelper.Role == "superadmin")
            {
                model = ffVideoScheduleService.ViewSchedule();
                List<FFCamera> datacam = ffCameraService.GetCameras(w => w.CounterCameraType != "Heatmap").ToList();
                // Except drops cameras already present in a schedule row, judged by FFCamera
                // equality, and also removes duplicates. Each remaining camera becomes a row with
                // only FFCamera set, so unscheduled cameras still appear in the list.
                List<FFCamera> datacam2 = datacam.Except(model.Select(m => m.FFCamera)).ToList();
                if (datacam2.Count != 0)
                {
                    foreach (var item in datacam2)
                    {
                        model.Add(new AccuracyAuditViewModel()
                        {
                            FFCamera = item
                        });
                    }
                }

            }
            else if (MyHelper.Role.ToLower() == "demo")
            {
                // The demo role sees only schedules for these four fixed counter IDs, and no
                // unscheduled cameras are added.
                var counters = new List<long>();
                counters.Add(609);
                counters.Add(662);
                counters.Add(663);
                counters.Add(664);
                var data = ffVideoScheduleService.ViewSchedule(counters);
                model = data;
            }
            else if (MyHelper.Role == "admin" || MyHelper.Role == "reseller")
            {
                model = ffCompositeService.ViewSchedule(MyHelper.CompanyCode);
                List<FFCamera> datacam = ffCameraService.GetCameras(c => c.CompanyCode == MyHelper.CompanyCode && c.CounterCameraType != "Heatmap").ToList();
                List<FFCamera> datacam2 = datacam.Except(model.Select(m => m.FFCamera)).ToList();
                if (datacam2.Count != 0)
                {
                    foreach (var item in datacam2)
                    {
                        model.Add(new AccuracyAuditViewModel()
                        {
                            FFCamera = item
                        });
                    }
                }
            }
            else
            {
                var users = userService.GetUser(MyHelper.UserName);

                // The user's branch access is mapped to a view model whose branchCodes limit the
                // cameras added below.
                UserAccessVM userAccess = AutoMapper.Mapper.Map<UserAccessVM>(users.FFBranchAccess);

                model = ffCompositeService.ViewSchedule(MyHelper.CompanyCode);
                List<FFCamera> datacam = ffCameraService.GetCameras(c => c.CompanyCode == MyHelper.CompanyCode && userAccess.branchCodes.Contains(c.BranchCode)).ToList();
                List<FFCamera> datacam2 = datacam.Except(model.Select(m => m.FFCamera)).ToList();
                if (datacam2.Count != 0)
                {
                    foreach (var item in datacam2)
                    {
                        model.Add(new AccuracyAuditViewModel()
                        {
                            FFCamera = item
                        });
                    }
                }
            }

            foreach (var item in model)
            {
                // Only rows with status 4 are filled from the camera's verification study report.
                // Progress takes the report's log count, and rows with no report are left
                // unchanged.
                if (item.Status == 4)
                {
                    FFVerificationStudyReport video = ffVideoStudyReportService.GetVerificationStudyReportByCameraId(item.FFCamera.ID);
                    if (video != null)
                    {
                        item.AccuracyIn = video.OverallAccuracyIn;
                        item.AccuracyOut = video.OverallAccuracyOut;
                        item.ReportId = video.ID;
                        item.Progress = video.NoOfLog;
                        item.ReportType = video.ReportType;
                        item.ReportDataType = video.ReportDataType;
                    }
                }
            }
            return View(model.ToList());
        }
        public ActionResult ViewSchedule2()
        {
            return View();
        }
        public ActionResult ViewSchedule3()
        {
            Session["droplistnum"] = Request.QueryString["MenuId"];
            Session["indexlist"] = Request.QueryString["indexlist"];
            
            // Uses the same camera-and-report lookup as GetCounterReportList, but renders a view
            // instead of JSON.
            var counterLst = ffCompositeService.GetAllCameras2(true);
            var cameraIds = counterLst.Select(s => s.ID).ToList();
            List<CounterReportVM> model = ffCameraService.GetCounterWithReport(cameraIds);

            List<Company> companies = companyService.GetCompanies().ToList();
            int count = 0;
            foreach (var item in model)
            {
                // Only the first 1500 rows get a company name looked up. The loop still visits
                // every row, and later rows keep whatever CompanyName they already had.
                if (count < 1500)
                {
                    Company com = companies.Find(f => f.CompanyCode == item.Camera.CompanyCode);
                    item.Camera.CompanyName = com != null ? com.CompanyName : "";
                    count++;
                }

            }
            return View(model);
        }
        public ContentResult GetCounterReportList()
        {
            // The limit is raised because the serializer's default maximum length would throw on a
            // large counter list.
            var serializer = new JavaScriptSerializer { MaxJsonLength = Int32.MaxValue };
            try
            {
                var counterLst = ffCompositeService.GetAllCameras2(true);
                var cameraIds = counterLst.Select(s => s.ID).ToList();
                List<CounterReportVM> model = ffCameraService.GetCounterWithReport(cameraIds);
                if (model.Count != 0)
                {
                    // Sorts by company code descending, then by branch and camera name ascending.
                    model = model.OrderByDescending(o => o.Camera.CompanyCode)
                    .ThenBy(o => o.Camera.BranchName)
                    .ThenBy(o => o.Camera.CameraName).ToList();
                    
                }

                // Only companies not marked deleted are searched, so cameras of deleted or unknown
                // companies get an empty name.
                List<Company> companies = companyService.GetMany(w=>w.IsDeleted == false).ToList();
                foreach (var item in model)
                {
                    Company com = companies.Find(f=>f.CompanyCode == item.Camera.CompanyCode);
                    item.Camera.CompanyName = com != null ? com.CompanyName : "";
                }

                // Success and failure both return the same wrapper type as JSON: the list here, or
                // an error message string in the catch block.
                var obj = new DatatableApiViewModel<List<CounterReportVM>>(model);
                return new ContentResult { Content = serializer.Serialize(obj), ContentType = "application/json" };
            }
            catch (Exception e)
            {
                // The full exception goes only to the trace log, and the client gets a fixed
                // message.
                Trace.TraceError(e.ToString());
                var obj = new DatatableApiViewModel<string>("An error occurred while loading the counter report list.");
                return new ContentResult { Content = serializer.Serialize(obj), ContentType = "application/json" };

            }
        }

        [HttpPost]
        public ActionResult Delete(FFVideoScheduleViewModel  model)
        {
            // The "as string" casts give null when the session values are missing, and the
            // redirect then carries no values for them.
            var val = Session["droplistnum"] as string;
            Session["droplistnum"] = val;

            var val2 = Session["indexlist"] as string;
            Session["indexlist"] = val2;

            // API actions linked to the schedule ID are deleted first, then the schedule row with
            // that ID.
            apiActionService.DeleteAction(b => b.FFVideoScheduleId == model.VerificationReport.id2);
            ffVideoScheduleService.DeleteAction(c => c.ID == model.VerificationReport.id2);

            return RedirectToAction("ViewSchedule", "FensaTix", new { MenuId = val, indexlist = val2 });
        }
    }
}
