/*
 * MVC actions that load one company's settings and hand them to their views, either as the model
 * or through ViewBag. Each action first resolves the current company from MyHelper, by its code or
 * its record, and then queries the matching service. The import-settings page also gates access by
 * role and company ID, while the data-manipulation page picks the company list by role. The
 * actions share no state beyond the injected services and MyHelper, so they can be called in any
 * order.
 */
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using System;
using log4net;
using Ionic.Zip;
using TormeTo.Helper;
using TormeTo.Models;
using System.Net.Http.Headers;
using System.Web;
using System.Data.Entity;
using Telerik.Reporting.Processing;
using TormeTo.ViewModel;
using System.Linq.Expressions;
using ICSharpCode.SharpZipLib.Zip;
using System.Data;
using MongoDB.Bson;
using System.Web.Mvc;
using System.Security.Cryptography;
using Telerik.Reporting.Cache.File;
using System.Data.SqlClient;
using WinSCP;
using System.Security.Cryptography.X509Certificates;
using System.IO.Compression;
using AegisImplicitMail;


namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {

        #region SalesData
        public ActionResult ConfigureAutomateImportSetting(long companyid = 0, string frequency = "Daily", string dataType = "Sales Data")
        {
            var thisCompany = companyService.GetCompany(MyHelper.CompanyCode);
            // A companyid of 0 always fails the check, a superadmin may open any company, and any
            // other role may open only its own company's ID.
            if (companyid != 0 && (MyHelper.Role == "superadmin" || companyid == thisCompany.ID))
            {
                ViewBag.autoimportSetting = AutoImportSettingService.GetAutoImportSetting(w => w.CompanyId == companyid && w.frequency == frequency && w.dataType == dataType);

                // Logs are sorted newest first and grouped by calendar date, and the first entry
                // of each group becomes that day's row; Take(20) then keeps at most 20 days. For
                // example, imports at 09:00 and 18:00 on one day plus one the next day give two
                // rows, the 18:00 entry standing for its day.
                var AutoImportLogList = AutoImportLogService.GetMultipleAutoImportLog(w => (w.CompanyId == companyid) && w.frequency == frequency && w.dataType == dataType).OrderByDescending(w => w.ImportedDateTime).GroupBy(w => w.ImportedDateTime.Date)
                                            .Select(s => new AutoImportLog
                                            {
                                                CompanyId = s.FirstOrDefault().CompanyId,
                                                dataType = s.FirstOrDefault().dataType,
                                                frequency= s.FirstOrDefault().frequency,
                                                ImportedDateTime = s.FirstOrDefault().ImportedDateTime,
                                                status = s.FirstOrDefault().status,
                                                ImportLogs = s.FirstOrDefault().ImportLogs,
                                                ImportLogsLocation = s.FirstOrDefault().ImportLogsLocation,

                                            }).Take(20).ToList();

                ViewBag.autoImportLog = AutoImportLogList;
                // This counts the day rows, not the raw log entries.
                ViewBag.Count = AutoImportLogList.Count();
                ViewBag.isExist = true;
            }
            else
            {
                // The view reads this flag to know that no setting or log data was loaded.
                ViewBag.isExist = false;
            }


            return View();
        }
        #endregion

        #region WMS
        public ActionResult FTPSetting()
        {
            var thisCompany = companyService.GetCompany(MyHelper.CompanyCode);
            // The counter setting is looked up by company ID, while the camera below is looked up
            // by company code.
            var fTPSetting = companyCounterSettingService.GetCompanyCounterSetting(w => w.CompanyId == thisCompany.ID);
            var camera = ffCameraService.getCamerabyCompanyCode(MyHelper.CompanyCode);
            ViewBag.camera = camera;

            return View(fTPSetting);
        }
        #endregion

        public ActionResult SqlAccount()
        {
            var thisCompany = companyService.GetCompany(MyHelper.CompanyCode);
            var sqlSetting = companySettingService.GetCompanySetting(w => w.CompanyId == thisCompany.ID);
            return View(sqlSetting);
        }

        #region Data Manipulation
        public ActionResult DataManipulation()
        {
            // Only the first server in the returned list is used, and First() throws when that
            // list is empty.
            var server = ffCompositeService.GetServerCompanySiteCounterList(MyHelper.CompanyCode, MyHelper.UserName, MyHelper.Role, true, false, "").ServerList.First();
            // A superadmin gets every company on that server; other roles get a list holding just
            // their own non-deleted company, with only its ID, code and name filled.
            var companyList = MyHelper.Role == "superadmin"
                            ? ffCompositeService.GetServerCompany(server.ServerGUID, "", false)
                            : companyService.GetMany(w => w.IsDeleted == false && w.CompanyCode == MyHelper.CompanyCode)
                                .Select(s => new ServerCompanySiteCounterGroup()
                                {
                                    CompanyID = s.ID,
                                    CompanyCode = s.CompanyCode,
                                    CompanyName = s.CompanyName,

                                }).ToList();
            ViewBag.ThisServer = server.ServerGUID;

            return View(companyList);
        }
        #endregion

        #region Remote Access

        public ActionResult RemoteAccess()
        {
            var thisCompany = ffRemoteAccessService.GetRemoteAccessbyCompanyCode(MyHelper.CompanyCode);

            // With no remote-access record, none of the ViewBag values are set and the view gets
            // only its defaults.
            if (thisCompany != null)
            {
                ViewBag.txtdateExpired = Convert.ToDateTime(thisCompany.dateExpired).ToString();
                ViewBag.Username = thisCompany.UserName;
                ViewBag.Password = thisCompany.Password;

                // The flag is a char, '1' once the current time reaches the expiry date and '0'
                // before that.
                if (DateTime.Now >= thisCompany.dateExpired)
                {
                    //Kalau sudah expired
                    ViewBag.dateExpired = '1';
                }
                else
                {
                    ViewBag.dateExpired = '0';
                }
            }

            return View();
        }
        #endregion

    }
}
