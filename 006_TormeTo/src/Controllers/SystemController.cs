/*
 * Serves a system settings page and its JSON endpoints. The read actions pull the SMTP setting,
 * the data transmission restriction, the company registration flag, the server domain list and the
 * data manager address from SystemSettingsService, and the save actions write them back as named
 * SystemSettings rows. Writes are gated by a session flag that getSystemSettings sets only when
 * the caller supplies a passcode built from the last five characters of the server GUID plus the
 * current date, so a client must call getSystemSettings successfully in the same session before
 * any save. testConnection probes an HTTP address, but only for hosts matching the configured
 * servers.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public class SystemController : Controller
    {
        readonly static string RCCPPATH = HttpRuntime.AppDomainAppPath;
        private readonly SystemSettingsService sysSettingSvc;
        private readonly ServerIdentificationService serverIdentificationSvc;
        /// <summary>
        /// Holds the last five characters of the server GUID, computed in the constructor, and
        /// forms the fixed prefix of the daily passcode.
        /// </summary>
        string GUIDPass;

        /// <summary>
        /// Both services arrive through the constructor, so the MVC dependency resolver must be
        /// able to build them. MVC creates a controller per request, so the GUID is fetched once
        /// per request.
        /// </summary>
        public SystemController(SystemSettingsService sysSettingSvc, ServerIdentificationService serverIdentificationSvc)
        {
            this.sysSettingSvc = sysSettingSvc;
            this.serverIdentificationSvc = serverIdentificationSvc;
            GUIDPass = serverIdentificationSvc.GetServerGUID();
            // The guard only skips an empty GUID. A non-empty value shorter than five characters
            // would give Substring a negative start and throw, so the service is expected to
            // return at least five characters; for a 36-character GUID string the start index is
            // 31.
            if (GUIDPass.Length > 0)
            {
                GUIDPass = GUIDPass.Substring(GUIDPass.Length - 5);
            }
        }

        // GET: System
        public ActionResult Settings()
        {
            // The view receives the five-character suffix itself through ViewBag.GUID.
            ViewBag.GUID = this.GUIDPass;
            return View();
        }

        [HttpGet]
        public JsonResult getSystemSettings(string pc = "")
        {
            JsonResult serverList = new JsonResult()
            {
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };

            string serverResponse = "failed";
            // The session flag is reset to failed before the comparison, so a wrong passcode
            // revokes any earlier success in this session.
            Session["passcode"] = "failed";
            // The expected passcode is the GUID suffix followed by the server's local date as
            // eight digits in yyyyMMdd form, so a value that matched stops matching after local
            // midnight. The comparison is exact and case-sensitive.
            string passcode = GUIDPass + DateTime.Now.ToString("yyyyMMdd");
            if (passcode == pc)
            {
                Session["passcode"] = "successed";
                serverResponse = "successed";
                serverList.Data = serverResponse;
                return serverList;
            }
            else
            {
                serverList.Data = serverResponse;
                return serverList;
            }
        }

        [HttpGet]
        public JsonResult getSMTP()
        {
            getSMTPResponse response = new getSMTPResponse();
            EmailServerSetting smtpSetting = new EmailServerSetting();
            try
            {
                // IsSuccessful is set before the call, so only an exception from getSMTPSetting
                // turns it false. On failure, data is the empty EmailServerSetting built above
                // rather than null.
                response.IsSuccessful = true;
                smtpSetting = sysSettingSvc.getSMTPSetting();
            }
            catch
            {
                response.ErrorMessage = "Encounter error when retrieve and convert data to object";
                response.IsSuccessful = false;
            }
            response.data = smtpSetting;

            return response.ToJsonResult();
        }

        [HttpGet]
        public JsonResult getDTR()
        {
            getDTRResponse response = new getDTRResponse();
            DataTransmissionRestriction dataTransmissionRestriction = new DataTransmissionRestriction();
            try
            {
                // A result whose isSuccessful is false is not treated as an error here: no message
                // is set, and the freshly constructed DataTransmissionRestriction is returned as
                // data. This method assigns IsSuccessful only in the catch path.
                DataTransmissionRestrictionResponse dtrResponse = sysSettingSvc.GetDataTransmissionRestrictionResponse();
                if (dtrResponse.isSuccessful)
                {
                    dataTransmissionRestriction = dtrResponse.dataTransmissionRestriction;
                }
            }
            catch
            {
                response.ErrorMessage = "Encounter error when retrieve and convert data to object";
                response.IsSuccessful = false;
            }
            response.data = dataTransmissionRestriction;

            return response.ToJsonResult();
        }

        [HttpGet]
        public JsonResult getCRConfig()
        {
            getCRConfigResponse response = new getCRConfigResponse();
            // The string false is the default sent back when getCRValue throws, so the client sees
            // a false flag together with IsSuccessful false.
            string crConfig = "false";
            try
            {
                response.IsSuccessful = true;
                crConfig = sysSettingSvc.getCRValue();
            }
            catch
            {
                response.ErrorMessage = "Encounter error when retrieve data";
                response.IsSuccessful = false;
            }
            response.data = crConfig;

            return response.ToJsonResult();
        }

        [HttpGet]
        public JsonResult getServerList()
        {
            getSDListResponse response = new getSDListResponse();
            // Starts as an empty list, so a failed lookup still yields an empty array in the JSON
            // rather than null.
            List<string> domainList = new List<string>();
            try
            {
                response.IsSuccessful = true;
                domainList = sysSettingSvc.getServerDomainValue();
            }
            catch
            {
                response.ErrorMessage = "Encounter error when retrieve data";
                response.IsSuccessful = false;
            }
            response.data = domainList;

            return response.ToJsonResult();
        }

        [HttpGet]
        public JsonResult GetDataManagerServer()
        {
            getDMServerResponse response = new getDMServerResponse();
            string dmserver = "";
            try
            {
                response.IsSuccessful = true;
                // Reads the same DATA_MANAGER_API_SERVER setting that saveDMServerConfig writes.
                // An empty string is returned if the lookup throws.
                dmserver = sysSettingSvc.GetSettingValue(sysSettingSvc.DATA_MANAGER_API_SERVER);
            }catch
            {
                response.IsSuccessful = false;
                response.ErrorMessage = "Encounter error when retrieve data";
            }

            response.data = dmserver;

            return response.ToJsonResult();
        }

        [HttpGet]
        public JsonResult testConnection(string serverAddress = "")
        {
            JsonResult result = new JsonResult()
            {
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
            string msg = "Failed";
            bool isConnected = false;
            // A null or empty address falls back to the project URL, which is also one of the
            // allowed hosts checked below.
            if (serverAddress.IsNullOrEmpty())
            {
                serverAddress = Utility.GetProjectURL();
            }
            try
            {
                // Only the servers this one is set up with are tested: the central server, the data manager and the server domains.
                string host = new Uri(serverAddress).Authority;
                if (!new[] { Utility.GetProjectURL(), sysSettingSvc.GetDataManagerAddress() }.Concat(sysSettingSvc.getServerDomainValue())
                    .Any(a => host.Equals(a.Contains("://") ? new Uri(a).Authority : a.Trim('/'), StringComparison.OrdinalIgnoreCase)))
                    throw new ArgumentException("Not a server this one is set up with.");
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(serverAddress);
                // GetResponse throws a WebException for error status codes and unreachable hosts,
                // and the catch turns that into Failed. A returned response counts as connected
                // only when its status description is exactly OK.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                isConnected = response.StatusDescription == "OK";

                if (isConnected)
                {
                    msg = "Connected";
                }
            }
            catch
            {
                // ignored
            }

            // The client receives only the string Connected or Failed; any exception detail is
            // discarded.
            result.Data = msg;
            return result;
        }

        [AllowAnonymous]
        [HttpPost]
        public JsonResult saveSMTPConfig()
        {

            JsonResult result = new JsonResult();
            string msg = "";
            // Requires getSystemSettings to have stored successed in this session. Any other
            // stored value, compared in lower case, returns the failure message without touching
            // settings.
            if (Session["passcode"].ToString().ToLower() != "successed")
            {
                msg = "Failed to save the configurations.";
                result.Data = msg;
                return result;
            }

            try
            {
                var smtpInputs = Request.Form["smtpInputs"];

                // When smtpInputs is missing or empty, nothing is written and msg stays an empty
                // string, so the client gets an empty message rather than the failure text.
                if (smtpInputs.IsNotNullOrEmpty())
                {
                    // The raw form value is stored as the setting text exactly as received; it is
                    // not parsed or checked here.
                    SystemSettings smtpConfig = sysSettingSvc.GetSystemSetting(w => w.SettingName == sysSettingSvc.SMTP_SETTING_NAME);

                    // Creates the SMTP row on the first save and updates the row found by name
                    // afterwards, so repeated saves change that row instead of adding another.
                    if (smtpConfig.IsNull())
                    {
                        SystemSettings setting = new SystemSettings();
                        setting.SettingName = sysSettingSvc.SMTP_SETTING_NAME;
                        setting.SettingValue = smtpInputs;

                        sysSettingSvc.CreateSystemSetting(setting);

                        msg = "Configurations saved.";
                    }
                    else
                    {
                        smtpConfig.SettingValue = smtpInputs;

                        sysSettingSvc.UpdateSystemSetting(smtpConfig);

                        msg = "Configurations saved.";
                    }
                }

            }
            catch
            {
                msg = "Some error had occured. Please contact the Admin";
            }
            result.Data = msg;

            return result;
        }

        [AllowAnonymous]
        [HttpPost]
        public JsonResult SaveDTRConfig()
        {
            string msg = "";
            JsonResult result = new JsonResult();
            result.JsonRequestBehavior = JsonRequestBehavior.AllowGet;
            if (Session["passcode"].ToString().ToLower() != "successed")
            {
                msg = "Failed to save the configurations.";
                result.Data = msg;
                return result;
            }

            try
            {
                var dtrInput = Request.Form["DTRInputs"];
                // Same rule as the SMTP save: an empty DTRInputs value writes nothing and returns
                // an empty message.
                if (dtrInput.IsNotNullOrEmpty())
                {
                    SystemSettings dtrConfig = sysSettingSvc.GetSystemSetting(w => w.SettingName == sysSettingSvc.DATA_TRANSMISSION_RESTRICTION);

                    if (dtrConfig.IsNull())
                    {
                        SystemSettings setting = new SystemSettings();
                        setting.SettingName = sysSettingSvc.DATA_TRANSMISSION_RESTRICTION;
                        setting.SettingValue = dtrInput;

                        sysSettingSvc.CreateSystemSetting(setting);

                        msg = "Configurations saved.";
                    }
                    else
                    {
                        dtrConfig.SettingValue = dtrInput;

                        sysSettingSvc.UpdateSystemSetting(dtrConfig);

                        msg = "Configurations saved.";
                    }
                }

            }
            catch
            {
                msg = "Some error had occured. Please contact the Admin";
            }
            result.Data = msg;

            return result;
        }

        [AllowAnonymous]
        [HttpGet]
        public JsonResult saveCRConfig()
        {
                
            // The flag comes from the query string because this action answers GET. A missing flag
            // leaves SettingValue null in the row that is created or updated.
            string flag = Request.QueryString["flag"];
            string msg = "";
            JsonResult result = new JsonResult();
            // JsonResult refuses to serialize a response to a GET request unless AllowGet is set,
            // so this line is needed for the action to return its message.
            result.JsonRequestBehavior = JsonRequestBehavior.AllowGet;
            if (Session["passcode"].ToString().ToLower() != "successed")
            {
                msg = "Failed to save the configurations.";
                result.Data = msg;
                return result;
            }

            try
            {
                SystemSettings setting = sysSettingSvc.GetSystemSetting(w => w.SettingName == sysSettingSvc.COMPANY_REGISTRATION);

                if (setting == null)
                {
                    SystemSettings crSetting = new SystemSettings();
                    crSetting.SettingName = sysSettingSvc.COMPANY_REGISTRATION;
                    crSetting.SettingValue = flag;

                    sysSettingSvc.CreateSystemSetting(crSetting);

                    msg = "Configurations saved.";
                }
                else
                {
                    setting.SettingValue = flag;

                    sysSettingSvc.UpdateSystemSetting(setting);

                    msg = "Configurations saved.";
                }
            }
            catch
            {
                msg = "Some error had occured. Please contact the Admin";
            }

            result.Data = msg;

            return result;
        }

        [HttpPost]
        public JsonResult saveServerDomains()
        {
            JsonResult result = new JsonResult();
            string msg = "";
            if (Session["passcode"].ToString().ToLower() != "successed")
            {
                msg = "Failed to save the configurations.";
                result.Data = msg;
                return result;
            }

            try
            {
                // Unlike the SMTP and DTR saves, this value is written even when the form field is
                // empty or missing, which replaces the stored domain list that getServerList and
                // testConnection read.
                var domains = Request.Form["domains"];

                SystemSettings setting = sysSettingSvc.GetSystemSetting(w => w.SettingName == sysSettingSvc.SERVER_DOMAIN_LIST);

                if (setting == null)
                {
                    setting = new SystemSettings();
                    setting.SettingName = sysSettingSvc.SERVER_DOMAIN_LIST;
                    setting.SettingValue = domains;

                    sysSettingSvc.CreateSystemSetting(setting);

                    msg = "Configurations saved.";
                }
                else
                {
                    setting.SettingValue = domains;

                    sysSettingSvc.UpdateSystemSetting(setting);

                    msg = "Configurations saved.";
                }

            }
            catch
            {
                msg = "Some error had occured. Please contact the Admin";
            }
            result.Data = msg;

            return result;
        }

        [HttpPost]
        public JsonResult saveDMServerConfig()
        {

            JsonResult result = new JsonResult();
            string msg = "";
            if (Session["passcode"].ToString().ToLower() != "successed")
            {
                msg = "Failed to save the configurations.";
                result.Data = msg;
                return result;
            }

            try
            {
                // As with the domain list, an empty or missing value is stored as well. The
                // success message is set once, after either branch completes.
                var dmserver = Request.Form["dmserver"];

                SystemSettings setting = sysSettingSvc.GetSystemSetting(w => w.SettingName == sysSettingSvc.DATA_MANAGER_API_SERVER);

                if (setting == null)
                {
                    setting = new SystemSettings();
                    setting.SettingName = sysSettingSvc.DATA_MANAGER_API_SERVER;
                    setting.SettingValue = dmserver;

                    sysSettingSvc.CreateSystemSetting(setting);
                }
                else
                {
                    setting.SettingValue = dmserver;

                    sysSettingSvc.UpdateSystemSetting(setting);
                }

                msg = "Configurations saved.";
            }
            catch
            {
                msg = "Some error had occured. Please contact the Admin";
            }

            result.Data = msg;

            return result;
        }

        [HttpPost]
        public JsonResult savePulsarServerConfig()
        {
            JsonResult result = new JsonResult();
            string msg = "";
            if (Session["passcode"].ToString().ToLower() != "successed")
            {
                msg = "Failed to save the configurations.";
                result.Data = msg;
                return result;
            }

            try
            {
                // The setting name is this literal rather than a service constant, and no read
                // action in this controller returns this setting.
                var key = "PulsarServerAddress";
                var pulsarServer = Request.Form["PulsarServerInputs"];

                SystemSettings setting = sysSettingSvc.GetSystemSetting(w => w.SettingName == key);

                if (setting == null)
                {
                    setting = new SystemSettings();
                    setting.SettingName = key;
                    setting.SettingValue = pulsarServer;

                    sysSettingSvc.CreateSystemSetting(setting);
                }
                else
                {
                    setting.SettingValue = pulsarServer;

                    sysSettingSvc.UpdateSystemSetting(setting);
                }

                msg = "Configurations saved.";
            }
            catch
            {
                msg = "Some error had occured. Please contact the Admin";
            }

            result.Data = msg;

            return result;
        }

        /// <summary>
        /// Each of these actions renders the partial view of the same name with no model and no
        /// ViewBag data.
        /// </summary>
        public PartialViewResult _CheckServerConnectionPartial()
        {
            return PartialView("_CheckServerConnectionPartial");
        }

        public PartialViewResult _EmailServerPartial()
        {
            return PartialView("_EmailServerPartial");
        }

        public PartialViewResult _RegisterCompanyPartial()
        {
            return PartialView("_RegisterCompanyPartial");
        }

        public PartialViewResult _ServerDomainsPartial()
        {
            return PartialView("_ServerDomainsPartial");
        }

        public PartialViewResult _DataManagerServerPartial()
        {
            return PartialView("_DataManagerServerPartial");
        }

        public PartialViewResult _DataTransmissionRestrictionPartial()
        {
            return PartialView("_DataTransmissionRestrictionPartial");
        }

        public PartialViewResult _PulsarServerAddressPartial()
        {
            return PartialView("_PulsarServerAddressPartial");
        }
    }
}
