/*
 * Serves GET endpoints that pass composite-service results back to the caller, mostly as JSON,
 * plus one view action. Each action makes one service call and wraps its result. Only the FTP
 * lookup catches exceptions, answering with a success flag and either the data or the error
 * message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.ViewModel;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        [HttpGet]
        public JsonResult GetSiteVerifiedCounters(int branchID = 0)
        {
         
            // Stays empty when no branch is given, so a branchID of 0 returns an empty JSON array.
            var cameraData = new List<FFCamera>();
            if (branchID != 0)
            {
               
                // Only the branch varies between calls; the other three arguments are fixed.
                var data = ffCompositeService.GetVerifiedCounterData("", -1, 0, branchID);
                // Copies just five fields into new FFCamera objects, leaving any others at their
                // defaults, then sorts by camera name.
                cameraData = data.Select(s => new FFCamera()
                {
                    ID = s.ID,
                    CameraName = s.CameraName,
                    CompanySerial = s.CompanySerial,
                    Serial = s.Serial,
                    CameraFirmwareVersion = s.CameraFirmwareVersion
                }).OrderBy(o => o.CameraName).ToList();
                return new JsonResult { Data = cameraData, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }

            
            return new JsonResult { Data = cameraData, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        public ActionResult FirmwareUpdateTableReportViewer()
        {
            return View();
        }

        [HttpGet]
        public JsonResult GetCameraCount(string cameraVersion, string date = "")
        {
            // The date must match dd/MM/yyyy exactly. The empty default or any other shape makes
            // ParseExact throw a FormatException, which nothing here catches.
            DateTime searchDate = DateTime.ParseExact(date, "dd/MM/yyyy", null);
            var cameras = ffCompositeService.GetCameraFirmwareAnalyticsCameraList(searchDate, cameraVersion);
            return new JsonResult
            {
                Data = cameras,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
       

        [HttpGet]
        [Authorize]
        public bool CreateServerBackupConfig()
        {
            // The bool is returned as the raw action result, so MVC writes it as plain text, not
            // JSON.
            var backupResult = ffCompositeService.CreateServerBackupConfig();
            return backupResult;
        }

        [HttpGet]
        public JsonResult GetFTPDirectoryInformation(string address, string username, string password)
        {
            try
            {
                
                var ftpInfo = ffCompositeService.GetFTPDirectoryInformation(address, username, password);
                var responseData = new
                {
                    success = true,
                    data = ftpInfo
                };
                return new JsonResult
                {
                    Data = responseData,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
            catch (Exception ex)
            {
                // A failed lookup still returns a normal response, with success false and the
                // exception message as reason.
                var responseData = new
                {
                    success = false,
                    reason = ex.Message
                };
                return new JsonResult
                {
                    Data = responseData,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
        }
    }
}
