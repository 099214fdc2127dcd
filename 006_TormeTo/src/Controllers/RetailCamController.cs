/*
 * Serves the retail camera pages: picking a camera to schedule or watch, showing its live view,
 * relaying counting-zone data and drawing a zone overlay. VideoSchedule and LiveViewSelection both
 * load every camera from the composite service and map it to view models for a picker, and
 * CreateSchedule receives the chosen branch and camera back. LiveView copies one stored camera's
 * connection details into a partial view. GetCountingZone returns text fetched from a given URL as
 * JSON, and GetDrawingImage renders a transparent PNG from query-string coordinates. The injected
 * composite service is the only shared state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Web;
using System.Web.Mvc;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.ViewModel;

namespace TormeTo.Controllers
{
    [OutputCache(NoStore = true, Duration = 1, VaryByHeader = "Cookie")]
    [Authorize]
    public class RetailCamController : Controller
    {
        #region FIELD(s) & CONSTRUCTOR(s)

        /// <summary>
        /// Single source of camera and schedule data for every action that reads or writes them.
        /// </summary>
        private readonly IFFCompositeService ffCompositeService;

        public RetailCamController(IFFCompositeService ffCompositeService)
        {
            this.ffCompositeService = ffCompositeService;

        }
        #endregion

        #region ACTION METHOD(s)

        public ActionResult VideoSchedule()
        {
            FFVideoScheduleViewModel model = new FFVideoScheduleViewModel();

            model.cameras = AutoMapper.Mapper.Map<List<FFCameraViewModel>>(ffCompositeService.GetAllCameras());

            return View(model);
        }
        [HttpPost]
        public ActionResult CreateSchedule(FFVideoScheduleViewModel model)
        {
            // A schedule is created only when both ids are positive; either way the user is sent
            // to the home page.
            if (model.BranchId > 0 && model.CameraId > 0)
                ffCompositeService.CreateVideoSchedule(model);
            return RedirectToAction("Index", "Home", new { deviceid = 0 });
        }

        public ActionResult LiveViewSelection()
        {
            FFVideoScheduleViewModel model = new FFVideoScheduleViewModel();

            model.cameras = AutoMapper.Mapper.Map<List<FFCameraViewModel>>(ffCompositeService.GetAllCameras());

            return View(model);
        }

        [HttpGet]
        public ActionResult LiveView(string BranchId, string CameraId)
        {
            // Convert.ToInt32 turns a null string into 0 and throws FormatException on non-numeric
            // text.
            int branchID = Convert.ToInt32(BranchId);
            int camID = Convert.ToInt32(CameraId);
            FFVideoScheduleAPI model = new FFVideoScheduleAPI();


            // The camera is matched on branch id alone.
            FFCamera cam = ffCompositeService.GetCamera(u => u.BranchId == branchID);

            // Connection and credential fields are copied one by one into the model given to the
            // partial view.
            model.BranchName = cam.BranchName;
            model.CameraModel = cam.CameraModel;
            model.CameraName = cam.CameraName;
            model.ExternalIP = cam.ExternalIP;
            model.ExternalPort = cam.ExternalPort;
            model.HTTPS = cam.HTTPS;
            model.IP = cam.IP;
            model.Password = cam.Password;
            model.Port = cam.Port;
            model.Username = cam.Username;

            return PartialView(model);
        }
        [HttpGet]
        public ActionResult GetCountingZone(string path)
        {
            try
            {
                Uri uri = new Uri(path);
                ServicePoint servicePoint = ServicePointManager.FindServicePoint(uri);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
                // The callback is set on this request only and accepts the server certificate just
                // when there are no policy errors.
                request.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) =>
                { return sslPolicyErrors == SslPolicyErrors.None; };

                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    // The body is read whole as a string, so Json sends it back as one
                    // JSON-encoded string, not as a parsed object.
                    var rules = reader.ReadToEnd();
                    return Json(rules, JsonRequestBehavior.AllowGet);
                }
            }
            catch (Exception)
            {
                // Any failure, such as a malformed URI, a network error or an HTTP error status
                // raised by GetResponse, yields a null result.
                return null;
            }
        }
        [HttpGet]
        public FileResult GetDrawingImage(string Width, string Height, string Left, string Right, string Top, string Bottom, string Yfirst, string Ylast, string Radius)
        {
            // All nine values parse the same way; width and height must be positive or the Bitmap
            // constructor throws.
            int width = Convert.ToInt32(Width);//background width and height
            int height = Convert.ToInt32(Height);
            int left = Convert.ToInt32(Left);
            int right = Convert.ToInt32(Right);
            int top = Convert.ToInt32(Top);
            int bottom = Convert.ToInt32(Bottom);
            int yfirst = Convert.ToInt32(Yfirst);
            int ylast = Convert.ToInt32(Ylast);
            int radius = Convert.ToInt32(Radius);

            Bitmap drawarea = new Bitmap(width, height);

            // The band between top and bottom is marked by two blue lines across the full width.
            Point bgPointLeft = new Point(0, top);
            Point bgPointRight = new Point(width, top);
            Point bgPointBottomLeft = new Point(0, bottom);
            Point bgPointBottomRight = new Point(width, bottom);

            Point rectPointLeft = new Point(left, yfirst);
            Point rectPointRight = new Point(right, yfirst);
            Point rectPointBottomLeft = new Point(left, ylast);
            Point rectPointBottomRight = new Point(right, ylast);


            Graphics g = Graphics.FromImage(drawarea);
            g.DrawLine(Pens.Blue, bgPointLeft, bgPointRight);
            g.DrawLine(Pens.Blue, bgPointBottomLeft, bgPointBottomRight);

            // Both gradient stops are the same translucent red with alpha 70, so the brush fills
            // one flat colour whatever its end points.
            LinearGradientBrush br = new LinearGradientBrush(new Point(left, right), new Point(yfirst, ylast), Color.FromArgb(70, 255, 0, 0), Color.FromArgb(70, 255, 0, 0));
            Rectangle rect = new Rectangle(left, yfirst, right - left, ylast - yfirst);
            // The sign of radius chooses the zone shape: zero gives a straight rectangle, negative
            // gives upper half-ellipses and positive gives lower ones.
            if (radius == 0)
            {
                g.DrawLine(Pens.Red, rectPointLeft, rectPointRight);
                g.DrawLine(Pens.Red, rectPointBottomLeft, rectPointBottomRight);
                g.FillRectangle(br, rect);
            }
            else if (radius < 0)
            {
                // Arc box x is (left + right) / 2 - (radius - left); with left 100, right 300 and
                // radius 150 that is 200 - 50 = 150, the box width is (150 - 100) * 2 = 100 and
                // its height 150, and sweeping 0 to -180 draws the top half.
                radius = -radius;
                g.DrawArc(Pens.Red, (width + left - (width - right)) / 2 - (radius - left), yfirst, (radius - left) * 2, radius, 0, -180);
                g.DrawArc(Pens.Red, (width + left - (width - right)) / 2 - (radius - left), ylast, (radius - left) * 2, radius, 0, -180);
                GraphicsPath path = new GraphicsPath();
                path.AddArc((width + left - (width - right)) / 2 - (radius - left), yfirst, (radius - left) * 2, radius, 0f, -180f);
                path.AddArc((width + left - (width - right)) / 2 - (radius - left), ylast, (radius - left) * 2, radius, 0f, -180f);
                Region region = new Region(path);
                // Clipping to the arc region limits the fill to it; the clip stays until ResetClip
                // below.
                g.Clip = region;
                g.FillRegion(br, region);
                region.Dispose();
                path.Dispose();
            }
            else if (radius > 0)
            {
                // Here the boxes move up by radius and sweep +180, so the lower halves of the
                // ellipses end at yfirst and ylast.
                g.DrawArc(Pens.Red, (width + left - (width - right)) / 2 - (radius - left), yfirst - radius, (radius - left) * 2, radius, 0, 180);
                g.DrawArc(Pens.Red, (width + left - (width - right)) / 2 - (radius - left), ylast - radius, (radius - left) * 2, radius, 0, 180);
                GraphicsPath path = new GraphicsPath();
                path.AddArc((width + left - (width - right)) / 2 - (radius - left), yfirst - radius, (radius - left) * 2, radius, 0f, 180f);
                path.AddArc((width + left - (width - right)) / 2 - (radius - left), ylast - radius, (radius - left) * 2, radius, 0f, 180f);
                Region region = new Region(path);
                g.Clip = region;
                g.FillRegion(br, region);
                region.Dispose();
                path.Dispose();
            }
            // Cleared so that the side shading is not cut to the arc region.
            g.ResetClip();
            // Translucent black with alpha 120 shades the parts of the band left of left and right
            // of right.
            LinearGradientBrush bl = new LinearGradientBrush(new Point(0, left), new Point(top, bottom), Color.FromArgb(120, 0, 0, 0), Color.FromArgb(120, 0, 0, 0));
            LinearGradientBrush bl2 = new LinearGradientBrush(new Point(right, width), new Point(top, bottom), Color.FromArgb(120, 0, 0, 0), Color.FromArgb(120, 0, 0, 0));
            g.FillRectangle(bl, 0, top, left, bottom - top);
            g.FillRectangle(bl2, right, top, width - right, bottom - top);
            // The Graphics is disposed before the bitmap is encoded.
            g.Dispose();
            br.Dispose();
            bl.Dispose();
            bl2.Dispose();
            using (MemoryStream stream = new MemoryStream())
            {
                // Any pure white pixels are made transparent before encoding to PNG.
                drawarea.MakeTransparent(Color.White);
                Image img = drawarea;
                img.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                drawarea.Dispose();
                // The stream's underlying buffer is returned as image/png.
                return File(stream.GetBuffer(), "image/png");
            }

        }
        #endregion
    }
}
