/*
 * The controller part serves a few plain pages plus two JSON endpoints used when replacing a
 * counter. GetCounterITSetting finds a camera by its old serial and returns network settings,
 * taken from a stored IT setting matched by key code or else built from the camera's own server,
 * IP and port plus its branch's network and proxy fields. GenerateCounterReplacementCode writes a
 * key code onto that camera and creates or updates the IT setting keyed by it, inside one
 * transaction, then returns the key code. The IT setting that the first endpoint finds by
 * CounterKeyCode is the kind the second endpoint creates. Both endpoints report failures as JSON
 * with status false and a message rather than as HTTP errors, and allow GET.
 */
using CsvHelper;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using RestSharp;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Data;
using System.Data.OleDb;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;

using System.Web.Mvc;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {

        /// <summary>
        /// A featureID of 0 means no existing item; any other value loads that product line record
        /// and the name of the company it belongs to.
        /// </summary>
        public ActionResult FeatureRequest(int featureID = 0)
        {
            // The current user's company is always passed to the view, whether or not a feature is
            // loaded.
            var companyInfo = companyService.GetCompany(MyHelper.CompanyCode);
            // Defaults to an empty string so the view has a value when no feature is loaded.
            ViewBag.companyName = "";

            if (featureID != 0)
            {
                var fInfo = productLineManagementService.GetProductLineManagement(w => w.ID == featureID);
                ViewBag.featureItem = fInfo;
                ViewBag.companyName = companyService.GetCompany(fInfo.companyID).CompanyName;
            }

            ViewBag.company = companyInfo;
            return View();
        }

        public ActionResult ProjectTracker()
        {
            return View();
        }

        public ActionResult ProjectTrackerIssue()
        {
            return View();
        }

        public ActionResult ChartColorConfiguration()
        {
            return View();
        }

        #region Settings

        /// <summary>
        /// Returns a view model for the replacement form together with flags telling where its
        /// values came from. An empty serial or an unknown camera gives status false with a
        /// message; a found camera always gives status true.
        /// </summary>
        public JsonResult GetCounterITSetting(string oldCounterSerial ="", string counterKeyCode = "")
        {
            var jObj = new Object();
            var hasData = false;
            var hasCameraData = false;
            var hasITData = false;

            try
            {
                if(oldCounterSerial != "")
                {
                    var cameraInfo = ffCameraService.GetCamera(w => w.Serial == oldCounterSerial);
                    if (cameraInfo != null)
                    {
                        hasCameraData = true;
                        // The branch is loaded before the key code check because both fallback
                        // paths copy its subnet, gateway, proxy, DNS and MTU fields.
                        var branch = ffBranchService.GetBranch(cameraInfo.BranchId);
                        var ffVM = new FFCameraViewModel();
                        var itSetting = new ITSetting();

                        if (counterKeyCode != "")
                        {
                            // Matches on CounterKeyCode, the field GenerateCounterReplacementCode
                            // fills with the key code when it creates a record.
                            itSetting = itSettingService.GetITSetting(w => w.CounterKeyCode == counterKeyCode);
                            if(itSetting != null)
                            {
                                ffVM.Server = itSetting.Server;
                                ffVM.IsStaticIP = itSetting.IsStaticIP;
                                ffVM.IP = itSetting.IP;
                                // The stored port is turned into a string here, while the camera's
                                // port at the fallback is assigned as it is.
                                ffVM.Port = itSetting.Port.ToString();
                                ffVM.Subnet = itSetting.Subnet;
                                ffVM.Gateway = itSetting.Gateway;
                                ffVM.isProxy = itSetting.isProxy;
                                ffVM.ProxyAddress = itSetting.ProxyAddress;
                                ffVM.ProxyPort = itSetting.ProxyPort;
                                ffVM.ProxyUsername = itSetting.ProxyUsername;
                                ffVM.ProxyPassword = itSetting.ProxyPassword;
                                ffVM.DNS1 = itSetting.DNS1;
                                ffVM.DNS2 = itSetting.DNS2;
                                ffVM.MTU = itSetting.MTU;
                                // Lets the client know the values come from a saved IT setting
                                // rather than from the camera and branch.
                                hasITData = true;
                            }
                            else
                            {
                                // No IT setting for this key code: server, IP and port come from
                                // the camera, everything else from its branch.
                                ffVM.Server = cameraInfo.Server;
                                ffVM.IsStaticIP = cameraInfo.IsStaticIP;
                                ffVM.IP = cameraInfo.IP;
                                ffVM.Port = cameraInfo.Port;
                                ffVM.Subnet = branch.Subnet;
                                ffVM.Gateway = branch.Gateway;
                                ffVM.isProxy = branch.isProxy;
                                ffVM.ProxyAddress = branch.ProxyAddress;
                                ffVM.ProxyPort = branch.ProxyPort;
                                ffVM.ProxyUsername = branch.ProxyUsername;
                                ffVM.ProxyPassword = branch.ProxyPassword;
                                ffVM.DNS1 = branch.DNS1;
                                ffVM.DNS2 = branch.DNS2;
                                ffVM.MTU = branch.MTU;
                            }
                            jObj = new
                            {
                                status = true,
                                ffVM,
                                hasCameraData,
                                hasITData,
                                hasData
                            };
                            return new JsonResult
                            {
                                Data = jObj,
                                JsonRequestBehavior = JsonRequestBehavior.AllowGet
                            };
                        }
                        else
                        {
                            // No key code was sent, so the same camera-plus-branch values are used
                            // and hasITData stays false.
                            ffVM.Server = cameraInfo.Server;
                            ffVM.IsStaticIP = cameraInfo.IsStaticIP;
                            ffVM.IP = cameraInfo.IP;
                            ffVM.Port = cameraInfo.Port;
                            ffVM.Subnet = branch.Subnet;
                            ffVM.Gateway = branch.Gateway;
                            ffVM.isProxy = branch.isProxy;
                            ffVM.ProxyAddress = branch.ProxyAddress;
                            ffVM.ProxyPort = branch.ProxyPort;
                            ffVM.ProxyUsername = branch.ProxyUsername;
                            ffVM.ProxyPassword = branch.ProxyPassword;
                            ffVM.DNS1 = branch.DNS1;
                            ffVM.DNS2 = branch.DNS2;
                            ffVM.MTU = branch.MTU;

                            jObj = new
                            {
                                status = true,
                                ffVM,
                                hasCameraData,
                                hasITData,
                                hasData
                            };
                            return new JsonResult
                            {
                                Data = jObj,
                                JsonRequestBehavior = JsonRequestBehavior.AllowGet
                            };
                        }
                        
                    }
                    else
                    {
                        // A serial was given but matched no camera.
                        jObj = new
                        {
                            status = false,
                            hasCameraData,
                            hasITData,
                            hasData,
                            msg = "Counter not found in database"
                        };
                        return new JsonResult
                        {
                            Data = jObj,
                            JsonRequestBehavior = JsonRequestBehavior.AllowGet
                        };
                    }
                }
                else
                {
                    jObj = new
                    {
                        status = false,
                        hasCameraData,
                        hasITData,
                        hasData,
                        msg = "Counter serial empty"
                    };
                    return new JsonResult
                    {
                        Data = jObj,
                        JsonRequestBehavior = JsonRequestBehavior.AllowGet
                    };
                }
            }
            catch(Exception ex)
            {
                // The flags still carry their values at the point of failure, so hasCameraData is
                // true when the error came after the camera was found.
                jObj = new
                {
                    status = false,
                    hasCameraData,
                    hasITData,
                    hasData,
                    msg = ex.Message + "\n" + ex.StackTrace
                };

                return new JsonResult
                {
                    Data = jObj,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
        }

        /// <summary>
        /// Posts the replacement. With hasCounterKeyCode true the camera keeps its existing
        /// KeyCode; otherwise the key code is cut from its serial.
        /// </summary>
        [HttpPost]
        public JsonResult GenerateCounterReplacementCode(string oldCounterSerial = "", CounterITSettingVM counterITSetting = null, bool hasCounterKeyCode = false)
        {
            var jObj = new Object();
            var cameraInfo = ffCameraService.GetCamera(w => w.Serial == oldCounterSerial);
            // When no camera matches, keycode stays empty, nothing is written, and the response
            // still reports status true with an empty keycode.
            string keycode = "";

            if (cameraInfo != null && hasCounterKeyCode)
            {
                keycode = cameraInfo.KeyCode;
            }
            else if (cameraInfo != null)
            {
                // Takes characters 8 to 15, so a serial "ABCDEFGH12345678" gives "12345678". The
                // serial must have at least 16 characters; this runs outside the try, so a shorter
                // one throws out of the action instead of returning status false.
                keycode = cameraInfo.Serial.Substring(8, 8);

            }

            // The camera update and the IT setting create or update commit together under
            // read-committed isolation; leaving the block without Complete rolls both back.
            using (var scope = new TransactionScope(TransactionScopeOption.Required,
                        new TransactionOptions
                        {
                            IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted
                        }))
            {
                try
                {
                    if (cameraInfo != null)
                    {
                        // Written back even when the key code was already the camera's own, so the
                        // two cases share one path.
                        cameraInfo.KeyCode = keycode;
                        ffCameraService.UpdateCamera(cameraInfo);

                        // Without IT settings from the client, only the camera's key code is
                        // saved.
                        if(counterITSetting != null)
                        {
                            var itSetting = new ITSetting();
                            // Looking up by the key code first means a repeated call for the same
                            // counter updates one record instead of adding another.
                            itSetting = itSettingService.GetITSetting(w => w.CounterKeyCode == keycode);

                            if(itSetting == null)
                            {
                                var itSettingNew = new ITSetting();
                                
                                itSettingNew.IsStaticIP = counterITSetting.IsStaticIP;
                                itSettingNew.IP = counterITSetting.IP;
                                itSettingNew.Port = counterITSetting.Port;
                                itSettingNew.Subnet = counterITSetting.Subnet;
                                itSettingNew.Gateway = counterITSetting.Gateway;
                                itSettingNew.DNS1 = counterITSetting.DNS1;
                                itSettingNew.DNS2 = counterITSetting.DNS2;
                                itSettingNew.isProxy = counterITSetting.isProxy;
                                itSettingNew.ProxyAddress = counterITSetting.ProxyAddress;
                                itSettingNew.ProxyPort = counterITSetting.ProxyPort;
                                itSettingNew.ProxyUsername = counterITSetting.ProxyUsername;
                                itSettingNew.ProxyPassword = counterITSetting.ProxyPassword;
                                itSettingNew.KeyCode = keycode;
                                // A new record gets the key code in both KeyCode and
                                // CounterKeyCode, so GetCounterITSetting can find it later.
                                itSettingNew.CounterKeyCode = keycode;
                                itSettingNew.MTU = counterITSetting.MTU;
                                itSettingNew.Server = counterITSetting.Server;
                                // Marks the record as written by the counter replacement flow.
                                itSettingNew.CounterReplace = 1;

                                itSettingService.CreateITSetting(itSettingNew);
                            }
                            else
                            {
                                itSetting.IsStaticIP = counterITSetting.IsStaticIP;
                                itSetting.IP = counterITSetting.IP;
                                itSetting.Port = counterITSetting.Port;
                                itSetting.Subnet = counterITSetting.Subnet;
                                itSetting.Gateway = counterITSetting.Gateway;
                                itSetting.DNS1 = counterITSetting.DNS1;
                                itSetting.DNS2 = counterITSetting.DNS2;
                                itSetting.isProxy = counterITSetting.isProxy;
                                itSetting.ProxyAddress = counterITSetting.ProxyAddress;
                                itSetting.ProxyPort = counterITSetting.ProxyPort;
                                itSetting.ProxyUsername = counterITSetting.ProxyUsername;
                                itSetting.ProxyPassword = counterITSetting.ProxyPassword;
                                // CounterKeyCode is not reassigned because the record was found by
                                // that value, which already equals keycode.
                                itSetting.KeyCode = keycode;
                                itSetting.MTU = counterITSetting.MTU;
                                itSetting.Server = counterITSetting.Server;
                                itSetting.CounterReplace = 1;

                                itSettingService.UpdateITSetting(itSetting);
                            }
                        }
                    }
                    
                    // Complete only marks the work for commit; the commit itself happens when the
                    // using block disposes the scope as the method returns.
                    scope.Complete();

                    jObj = new
                    {
                        status = true,
                        keycode
                    };
                    return new JsonResult
                    {
                        Data = jObj,
                        JsonRequestBehavior = JsonRequestBehavior.AllowGet
                    };
                }
                catch (Exception ex)
                {
                    // Disposing without Complete rolls back the camera and IT setting writes made
                    // in this call.
                    scope.Dispose();

                    jObj = new
                    {
                        status = false,
                        msg = ex.Message + "\n" + ex.StackTrace
                    };
                    return new JsonResult
                    {
                        Data = jObj,
                        JsonRequestBehavior = JsonRequestBehavior.AllowGet
                    };
                }
            }
        }
        #endregion
        /// <summary>
        /// Builds the company list for the counter management page from the user's company, name
        /// and role.
        /// </summary>
        public ActionResult CounterManagement()
        {
            var companyInfo = ffCompositeService.GetServerCompanySiteCounterList(MyHelper.CompanyCode, MyHelper.UserName, MyHelper.Role, true);
            // First throws if the user's server list is empty, so the page needs at least one
            // visible server.
            var defaultServer = companyInfo.ServerList.First();
            // Admins get every company on the first server; other roles get only their own company
            // that is not deleted, mapped into the same group type so the view handles both lists
            // alike.
            var CompanyList = MyHelper.Role == "admin" ? ffCompositeService.GetServerCompany(defaultServer.ServerGUID, "") :
                                companyService.GetMany(w => w.IsDeleted == false && w.CompanyCode == MyHelper.CompanyCode).Select(s => new ServerCompanySiteCounterGroup { CompanyID = s.ID, CompanyCode = s.CompanyCode, CompanyName = s.CompanyName }).ToList();

            ViewBag.CompanyList = CompanyList;

            return View();
        }
    }
}
