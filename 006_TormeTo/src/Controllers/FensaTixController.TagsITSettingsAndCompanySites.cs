/*
 * Serves JSON endpoints: a sorted tag list gathered from camera tag strings, IT settings looked up
 * by key code, a check of whether a counter serial exists, and company and site lists whose scope
 * depends on the caller's role. Each action reads through service fields of the partial
 * controller. The site list also reads the current user values held in MyHelper. Each action then
 * wraps its result in an anonymous object sent as JSON. The static intersection and CSV cell
 * helpers and the generic CSV writer stand apart from the actions and keep no state.
 */
using Newtonsoft.Json;
using RestSharp;
using TormeTo.Helper;
using log4net;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using System.Linq.Expressions;
using TormeTo.ViewModel;
using System.Data.Entity;
using System.Data;
using System.Data.SqlClient;
using System.Data.Entity.Validation;
using CsvHelper;
using System.Net.Mail;
using AegisImplicitMail;
using Microsoft.Web.Administration;
using System.Reflection;
using System.Transactions;
using TormeTo.Enums;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        #region Tag
        /// <summary>
        /// Returns {"data": [...]} holding every distinct tag. Cameras store tags as one
        /// '|'-separated string. Identical strings are grouped first so each is split once, then
        /// Distinct removes tags shared across different strings. Example: "a|b" and "b|c|" split
        /// to a, b and b, c (the empty piece after the trailing bar is dropped), giving a, b, c.
        /// </summary>
        public ContentResult GetTagList(string f = "")
        {
            var model = new JavaScriptSerializer();
            // Lifts the serializer's default length limit so a large list still serializes.
            model.MaxJsonLength = Int32.MaxValue;



            var resultData = new List<string>();

            var cameraModel = new List<FFCamera>();
            cameraModel = ffCameraService.GetAllCameras()
                                    .Where(x => !string.IsNullOrEmpty(x.Tag))
                                    .GroupBy(g => g.Tag)
                                     .Select(s => new FFCamera()
                                     {
                                         Tag = s.FirstOrDefault().Tag
                                     }).ToList();

            foreach (var item in cameraModel)
            {
                var tagsArray = new List<string>();
                tagsArray = item.Tag.Split('|').Where(x => !string.IsNullOrEmpty(x)).ToList();

                resultData.AddRange(tagsArray);
            }

            resultData = resultData.Distinct().OrderBy(o => o).ToList();

            // Only f equal to "st" appends the fixed health-check entries; any other value,
            // including the default empty string, returns camera tags alone. The entries are added
            // after sorting, so they always trail the tags in this fixed order and are not checked
            // for duplicates against camera tags.
            if (f == "st")
            {
                resultData.Add("CameraError-RecentHealthCheck");
                resultData.Add("CountingProgramNotRunning-RecentHealthCheck");
                resultData.Add("DatabaseIssue-RecentHealthCheck");
                resultData.Add("HighTemperature-RecentHealthCheck");
                resultData.Add("LowMemory-RecentHealthCheck");
                resultData.Add("LowStorage-RecentHealthCheck");
                resultData.Add("LowVoltage-RecentHealthCheck");
                resultData.Add("NetworkIssue-RecentHealthCheck");
                resultData.Add("NoCountingData-RecentHealthCheck");
                resultData.Add("NoVideoUploaded-RecentHealthCheck");
                resultData.Add("NoWiFiData-RecentHealthCheck");
                resultData.Add("SoftetherIssue-RecentHealthCheck");
            }

            var dataResult = new { data = resultData.ToList() };

            var jsonResult = new ContentResult
            {
                Content = model.Serialize(dataResult),
                ContentType = "application/json"
            };

            return jsonResult;
        }


        #endregion

        #region Region

        /// <summary>
        /// So sánh các liên kết giữa nhiều mảng (m2-m)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="lists"></param>
        /// <returns></returns>
        public static IEnumerable<T> Intersect<T>(params IEnumerable<T>[] lists)
        {
            // Lists with no elements are dropped before folding, so an empty input list does not
            // force an empty result: {1,2}, {}, {2,3} gives {2}. If every list is empty, or none
            // is passed, Aggregate has nothing to fold and throws InvalidOperationException. A
            // single non-empty list comes back as it is. The intersection is deferred, so the
            // lists are read again when the result is enumerated.
            return lists
                .Where(l => l.Any())
                .Aggregate((l1, l2) => l1.Intersect(l2));
        }
        #endregion

        #region Export CSV


        public static string StringToCSVCell(string str)
        {
            // A cell is quoted only when it holds a comma, a double quote, CR or LF; other text is
            // returned as is. Inside the quotes each double quote is doubled, so a"b,c becomes
            // "a""b,c" wrapped in outer quotes. A null str throws, since Contains is called on it.
            bool mustQuote = (str.Contains(",") || str.Contains("\"") || str.Contains("\r") || str.Contains("\n"));
            if (mustQuote)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("\"");
                foreach (char nextChar in str)
                {
                    if (nextChar == '"')
                        sb.Append("\"");
                    sb.Append(nextChar);
                }
                sb.Append("\"");
                return sb.ToString();
            }

            return str;
        }


        public void WriteCSV<T>(IEnumerable<T> items, string path)
        {
            Type itemType = typeof(T);
            // Columns are the public instance properties in alphabetical name order, not
            // declaration order. No header row is written, so readers must know that order.
            var props = itemType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .OrderBy(p => p.Name).ToList();

            // StreamWriter creates or overwrites the file at path, and the using block disposes it
            // after the last row. Each value goes through Convert.ToString, which turns null into
            // an empty string, then StringToCSVCell. Cells are joined by a comma and a space, so
            // every cell after the first starts with a space.
            using (var writer = new StreamWriter(path))
                foreach (var item in items)
                    writer.WriteLine(string.Join(", ", props.Select(p => StringToCSVCell(Convert.ToString(p.GetValue(item, null))))));

        }


        #endregion

        #region ITSetting
        /// <summary>
        /// Marked AllowAnonymous, so it is reachable without sign-in. Returns {"settings": [...]}
        /// with the ITSetting records whose KeyCode equals k.
        /// </summary>
        [AllowAnonymous]
        public ContentResult GetITSetting(string k = "", string s = "")
        {
            var modelId = 0;

            try
            {
                var model = new JavaScriptSerializer();
                model.MaxJsonLength = Int32.MaxValue;

                var jsonResult = new ContentResult();
                var settingModel = new List<ITSetting>();

                if (s != "")
                {
                }
                else
                {
                    // The lookup uses only k. The result may hold zero, one or several settings,
                    // all serialized as they are.
                    settingModel = itSettingService.GetITSettings(w => w.KeyCode == k).ToList();
                }

                var result = new { settings = settingModel };

                jsonResult = new ContentResult
                {
                    Content = model.Serialize(result),
                    ContentType = "application/json"
                };

                return jsonResult;
            }
            catch (Exception ex)
            {
                // On any exception the content is modelId, which stays 0 here, then ": " and the
                // exception's ToString text.
                var jsonResult = new ContentResult();
                jsonResult.Content = modelId + ": " + ex;
                jsonResult.ContentType = "application/json";

                return jsonResult;
            }

        }
        #endregion

        #region Checking


        /// <summary>
        /// Chức năng check xem sn có tồn tại ở trong hệ thống không.
        /// </summary>
        /// <param name="serial"></param>
        /// <returns></returns>
        [HttpPost]
        public ContentResult ValidateCounterSerial(string serial = "")
        {
            var model = new JavaScriptSerializer();
            model.MaxJsonLength = Int32.MaxValue;

            var jsonResult = new ContentResult();

            // A null or empty serial returns early as {"response": ...} with the
            // INVALID_SERIAL_NUMBER status. That shape differs from the {status, companySerial}
            // object returned otherwise, so callers must handle both.
            if (string.IsNullOrEmpty(serial))
            {
                var result = new { response = StatusResponse.Respond(Status.INVALID_SERIAL_NUMBER) };

                jsonResult = new ContentResult
                {
                    Content = model.Serialize(result),
                    ContentType = "application/json"
                };
                return jsonResult;
            }

            // The composite service decides existence. Only an OK status leads to reading the
            // camera for its company serial; any other status is returned with an empty
            // companySerial.
            var statusResult = ffCompositeService.CheckCameraExistence(serial);

            var csn = "";

            if (statusResult == Status.OK)
            {
                // The serial may match either the device serial or the company serial, so a caller
                // can send either.
                var camera = ffCameraService.GetCamera(w => w.Serial == serial || w.CompanySerial == serial);

                if (camera != null)
                {
                    // CompanySerial is passed back only when it is real text: null, empty or the
                    // literal word null in any letter case all become an empty string.
                    csn = (camera.CompanySerial != null &&
                           camera.CompanySerial != "" &&
                           camera.CompanySerial.ToLower() != "null") ? camera.CompanySerial : "";
                }
            }

            var rs = new { status = statusResult, companySerial = csn };
            jsonResult = new ContentResult
            {
                Content = model.Serialize(rs),
                ContentType = "application/json"
            };

            return jsonResult;
        }


        #endregion

        #region Company + Site
        /// <summary>
        /// Anonymous GET returning {success, companies} from the composite service for server GUID
        /// g, optionally narrowed by reseller. AllowGet is required because MVC otherwise refuses
        /// to return JSON to a GET request. Any exception is replaced by success false and a fixed
        /// message, so the cause is not sent to the client.
        /// </summary>
        [AllowAnonymous]
        [HttpGet]
        public JsonResult GetServerCompany(string g, string resellerId = "", bool isResellerP = false)
        {
            try
            {
                var companyServers = ffCompositeService.GetServerCompany(g, resellerId, isResellerP);


                var resultData = new { success = true, companies = companyServers };

                return new JsonResult
                {
                    Data = resultData,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };

            }
            catch (Exception)
            {

                var jsonResult = new { success = false, message = "An error occurred while loading companies." };

                return new JsonResult
                {
                    Data = jsonResult,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
        }


        /// <summary>
        /// Anonymous GET returning {success, sites} for company c on server g, one entry per
        /// branch. The data source is chosen by the resolved role.
        /// </summary>
        [AllowAnonymous]
        [HttpGet]
        public JsonResult GetCompanySite(long c = 0, string g = "", string companyCode = "", string UserName = "", int ur = -1, bool isResellerP = false, string ResellerId = "")
        {
            try
            {
                var userRole = "";

                // Caller-supplied role, company code and user name are honoured only when
                // isResellerP is true and the signed-in role is superadmin. In every other case
                // companyCode, UserName and the role are overwritten from MyHelper. In the
                // override, ur 0 means superadmin and 1 means resellerAdmin. Any other ur leaves
                // the role empty, which falls through to the last branch with the caller's
                // companyCode and UserName.
                if (!isResellerP || MyHelper.Role != "superadmin")
                {
                    companyCode = MyHelper.CompanyCode;
                    UserName = MyHelper.UserName;
                    userRole = MyHelper.Role;
                }
                else
                {
                    switch (ur)
                    {
                        case 0:
                            userRole = "superadmin";
                            break;
                        case 1:
                            userRole = "resellerAdmin";
                            break;
                        default:
                            break;
                    }
                }


                var companyModels = new List<ServerCompanySiteCounterGroup>();

                if (userRole == "superadmin")
                {
                    // Superadmins see every branch of the company on that server. IsMeta picks the
                    // branch table instead of the health-check records as the source, and both
                    // exclude BranchID 0.
                    if (MyHelper.IsMeta)
                    {
                        companyModels = AllServerBranchService.GetAllServerBranchs(w => w.ServerGUID == g && w.CompanyID == c && w.BranchID != 0)
                                                                    .GroupBy(group => new
                                                                    {
                                                                        group.BranchID
                                                                    })
                                                                     .Select(s => new ServerCompanySiteCounterGroup()
                                                                     {
                                                                         BranchID = s.FirstOrDefault().BranchID,
                                                                         BranchName = s.FirstOrDefault().BranchName,
                                                                         BranchCode = s.FirstOrDefault().BranchCode

                                                                     })
                                                                     .OrderBy(o => o.BranchName)
                                                                     .ToList();
                    }
                    else
                    {
                        // Health-check rows can repeat for one branch, so grouping by BranchID
                        // collapses them: three rows for branch 5 become one site, named and coded
                        // from its first row.
                        companyModels = counterHealthCheckService.GetCounterHealthChecks(w => w.ServerGUID == g && w.CompanyID == c && w.BranchID != 0)
                                                                    .GroupBy(group => new
                                                                    {
                                                                        group.BranchID
                                                                    })
                                                                     .Select(s => new ServerCompanySiteCounterGroup()
                                                                     {
                                                                         BranchID = s.FirstOrDefault().BranchID,
                                                                         BranchName = s.FirstOrDefault().BranchName,
                                                                         BranchCode = s.FirstOrDefault().BranchCode

                                                                     })
                                                                     .OrderBy(o => o.BranchName)
                                                                     .ToList();
                    }

                }
                else if (userRole == "resellerAdmin")
                {
                    // Resellers get the same grouping further limited to ResellerId, and their
                    // entries carry no BranchCode.
                    companyModels = counterHealthCheckService.GetCounterHealthChecks(w => w.ResellerID == ResellerId && w.ServerGUID == g && w.CompanyID == c && w.BranchID != 0)
                                                                    .GroupBy(group => new
                                                                    {
                                                                        group.BranchID
                                                                    })
                                                                     .Select(s => new ServerCompanySiteCounterGroup()
                                                                     {
                                                                         BranchID = s.FirstOrDefault().BranchID,
                                                                         BranchName = s.FirstOrDefault().BranchName

                                                                     })
                                                                     .OrderBy(o => o.BranchName)
                                                                     .ToList();
                }
                else if (userRole == "admin")
                {
                    // Admins list branches of their own company by code. Grouping by the branch ID
                    // keeps one entry per branch, and the entries carry no BranchCode.
                    companyModels = ffBranchService.GetBranches(w => w.Company.CompanyCode == companyCode)
                                                            .GroupBy(group => new
                                                            {
                                                                group.ID
                                                            })
                                                             .Select(s => new ServerCompanySiteCounterGroup()
                                                             {
                                                                 BranchID = s.FirstOrDefault().ID,
                                                                 BranchName = s.FirstOrDefault().BranchName

                                                             })
                                                             .OrderBy(o => o.BranchName)
                                                             .ToList();
                }
                else
                {
                    // Any other role, including the empty role from an unknown ur, gets the site
                    // list the composite service builds for that user. A null result or a null
                    // SiteList yields an empty list.
                    var companyServers = ffCompositeService.GetServerCompanySiteCounterList(companyCode, UserName, userRole, false, false, "");

                    companyModels = companyServers != null && companyServers.SiteList != null ? companyServers.SiteList :
                                                                new List<ServerCompanySiteCounterGroup>();
                }


                var resultData = new { success = true, sites = companyModels };

                return new JsonResult
                {
                    Data = resultData,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };

            }
            catch (Exception)
            {

                // As in GetServerCompany, failures return success false with a fixed message only.
                var jsonResult = new { success = false, message = "An error occurred while loading sites." };

                return new JsonResult
                {
                    Data = jsonResult,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
        }

        #endregion       
    }

}
