/*
 * Looks up the camera whose serial equals s and returns, as JSON, whether it has any verification
 * study report and the ID of the newest one by timestamp. Any exception instead returns a
 * different shape, IsSuccessful false with the message, so callers must handle both shapes.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        [HttpGet]
        public JsonResult OpenVerificationReport(string s)
        {
            try
            {
                // Stays 0 with IsFound false when no camera matches or the camera has no reports.
                long selectedCalibrationId = 0;
                bool bFound = false;

                // Matches the whole serial, so only the camera with exactly this serial is
                // checked.
                var ffCamera = ffCameraService.GetCamera(c => c.Serial == s);

                if (ffCamera != null)
                {
                    var calibrations = ffVerificationStudyReportService.GetVerificationStudyReports(c =>
                        c.FFCameraId == ffCamera.ID
                        ).OrderByDescending(c => c.Timestamp).ToList();

                    if (calibrations.Count != 0)
                    {

                        bFound = true;
                        // Descending timestamp order puts the latest report first.
                        selectedCalibrationId = calibrations.First().ID;
                    }
                }

                var model = new
                {
                    IsFound = bFound,
                    CalibrationId = selectedCalibrationId
                };

                // AllowGet is required because MVC's JsonResult rejects GET requests by default.
                return new JsonResult()
                {
                    Data = model,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
            catch (Exception e)
            {
                // This shape has no IsFound or CalibrationId fields.
                var model = new
                {
                    IsSuccessful = false,
                    Message = e.Message
                };

                return new JsonResult()
                {
                    Data = model,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }


        }
    }
}
