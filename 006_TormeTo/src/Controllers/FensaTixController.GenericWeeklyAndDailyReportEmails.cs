/*
 * Sends report PDFs and health check pages by email on request from the current user. Each report
 * method first produces a file: a page of this site is rendered to PDF through a PhantomJS or
 * SlimerJS helper, or the file comes from CreateTelerikReportForDownload. If that file exists on
 * disk, SMTP settings are taken from the company's CompanySetting or from the controller's own
 * mail fields, and emailHelperService sends the recipients, subject, body and attachment. When
 * recurring is set, an FFEmailReport row with a fixed report number is saved, tied to a branch of
 * the current company and to the current user. sendEmail instead reads a stored HTML health check
 * file, which IsPathInsideFolder confirms lies inside its folder, and sends it as the body.
 */
using System;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services;
using System.Collections.Generic;
using System.Data;
using TormeTo.Services.SingularService;
using System.Diagnostics;
using Ionic.Zip;
using System.Data.SqlClient;
using System.Data.Entity;
using QRCoder;
using Newtonsoft.Json;
using TormeTo.ViewModel;
using TormeTo.Services.CompositeService;
using System.Linq.Expressions;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {
        //SERVICES LIST

        //Directory Folder

        //Mail




        [HttpPost]
        public JsonResult ManualSendEmailGeneric(string recipient, string subject, string body, bool recurring, int pageID = 0, bool isTelerik = false, string data = "")
        {
            // Holds the outcome for the JSON reply. It is set to false only in the catch, so a
            // failure is reported only if it throws.
            bool success = true;

            string pdfPath = "";
            string errorMessage = "";
            try
            {
                // The non-Telerik branch renders a page of this site to PDF. Here data holds a
                // JSON ManualSendEmailGenericVM with the dates and the region or branch that the
                // page needs.
                if (!isTelerik)
                {
                    ManualSendEmailGenericVM dto = data.Deserialize<ManualSendEmailGenericVM>();
                    string dateText = "";
                    // The page definition comes from this server's PageAccess JSON, matched on
                    // pageID. Its Description, ControllerName and ActionName set the file name,
                    // the output folder and the URL that gets rendered.
                    Pages pages = serverIdentificationService.ThisServer().PageAccess.Deserialize<List<Pages>>().Where(w => w.pageID == pageID).FirstOrDefault();
                    // dateText becomes a label in parentheses inside the file name. When branchId
                    // is 0 the region id is shown, so regionId 4 gives "(4)"; otherwise the branch
                    // name is shown, such as "(North)". In both cases the label is empty when
                    // branchName is empty.
                    if (dto == null || dto.branchId == 0)
                    {
                        dateText = dto.branchName != "" ? "(" + dto.regionId + ")" : "";
                    }
                    else
                    {
                        dateText = dto.branchName != "" ? "(" + dto.branchName + ")" : "";

                    }
                    // Example: Description "Weekly Sales", company "Acme" and label "(4)" give
                    // "Weekly Sales-Acme (4)", then today's date as yyyy-MM-dd, then ".pdf". No
                    // space separates the label from the date.
                    string fileName = pages.Description + "-" + MyHelper.CompanyName + " " + dateText + DateTime.Now.ToString("yyyy-MM-dd") + ".pdf";
                    // The output folder is one per page description under the Manual Email Report
                    // export area.
                    var pdfFile = Utility.GetDirectoryLocation("ExportPDF", "Manual Email Report", pages.Description + "\\");
                    var queryString = pages.ControllerName + "/" + pages.ActionName;
                    // Each known page gets its own query string. Pages 1302 and 1401 take start
                    // and end; pages 1306 and 1405 take startdate and enddate plus a comparison
                    // range in cstartdate and cenddate. Regional pages pass selectedRegionID and
                    // branch pages pass BranchId. Any other pageID renders the bare
                    // controller/action URL with no parameters. Values are appended without URL
                    // escaping.
                    switch (pageID)
                    {
                        case 1302://Regional Weekly Comparison
                            queryString += "?start=" + dto.startDate + "&end=" + dto.endDate + "&pdf=true&pdfCompanyCode=" + MyHelper.CompanyCode + "&selectedRegionID=" + dto.regionId;
                            break;
                        case 1401: //Daily branch performance
                            queryString += "?start=" + dto.startDate + "&end=" + dto.endDate + "&pdf=true&pdfCompanyCode=" + MyHelper.CompanyCode + "&BranchId=" + dto.branchId.ToString();

                            break;
                        case 1306://New Regional Weekly Comparison
                            queryString += "?startdate=" + dto.startDate + "&enddate=" + dto.endDate + "&cstartdate=" + dto.startDate2 + "&cenddate=" + dto.endDate2 + "&pdf=true&pdfCompanyCode=" + MyHelper.CompanyCode + "&selectedRegionID=" + dto.regionId;
                            break;
                        case 1405://New branch performance
                            queryString += "?startdate=" + dto.startDate + "&enddate=" + dto.endDate + "&cstartdate=" + dto.startDate2 + "&cenddate=" + dto.endDate2 + "&pdf=true&pdfCompanyCode=" + MyHelper.CompanyCode + "&BranchId=" + dto.branchId.ToString();

                            break;
                    }

                    string result = Utility.generatePDFSlimerjs(pdfFile, fileName, queryString,"",0);

                    // A non-empty return from the renderer is taken as the generated file's path
                    // relative to Utility.Root(). An empty return falls back to the expected
                    // folder plus fileName.
                    pdfPath = !string.IsNullOrEmpty(result) ? Utility.Root() + result : Utility.Root() + pdfFile + fileName;
                }
                else
                {
                    // The Telerik path builds the report from the raw data string. The helper
                    // returns the literal "ERROR" on failure, and that is turned into an exception
                    // here so the catch marks the request as failed.
                    pdfPath = CreateTelerikReportForDownload(data);
                    if (pdfPath == "ERROR")
                    {
                        throw new Exception();
                    }
                }

                // Mail goes out only if the file was actually produced. A missing file skips
                // sending without throwing, so success stays true.
                if (System.IO.File.Exists(pdfPath))
                {
                    //email data
                    long companyID = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode).ID;

                    // The company's settings decide the SMTP source. With SMTPUse off, the
                    // controller's shared mail fields are used and authentication is forced on.
                    // With it on, every value comes from CompanySetting. SMTPUseSSL comes from
                    // CompanySetting in both cases.
                    CompanySetting companyMailSetting = companySettingService.GetCompanySetting(w => w.CompanyId == companyID);
                    MailServerViewModel mailServerVM = new MailServerViewModel();

                    mailServerVM.SMTPUseSSL = companyMailSetting.SMTPUseSSL;
                    if (!companyMailSetting.SMTPUse)
                    {

                        mailServerVM.SMTPFrom = MailAddress;
                        mailServerVM.SMTPUsername = MailAddress;
                        mailServerVM.SMTPPassword = MailPassword;
                        mailServerVM.SMTPRequiredAuthentication = true;
                        // Convert.ToInt16 throws for a port value outside the Int16 range, and
                        // that exception lands in the catch below.
                        mailServerVM.SMTPPort = Convert.ToInt16(MailPort);
                        mailServerVM.SMTPServer = MailServer;
                    }
                    else
                    {

                        mailServerVM.SMTPFrom = companyMailSetting.SMTPFrom;
                        mailServerVM.SMTPUsername = companyMailSetting.SMTPUsername;
                        mailServerVM.SMTPPassword = companyMailSetting.SMTPPassword;
                        mailServerVM.SMTPRequiredAuthentication = companyMailSetting.SMTPRequiredAuthentication;
                        mailServerVM.SMTPPort = companyMailSetting.SMTPPort;
                        mailServerVM.SMTPServer = companyMailSetting.SMTPServer;
                    }
                    MailViewModel mailViewModel = new MailViewModel();
                    List<string> to = new List<string>();
                    // Several recipients may be given, separated by semicolons: "a@x; b@y" becomes
                    // "a@x" and "b@y" after trimming. Empty segments, such as one left by a
                    // trailing semicolon, stay in the list as empty entries.
                    string[] recipients = recipient.Split(';');
                    to.AddRange(recipients.Select(x => x.Trim()));
                    mailViewModel.To = to;

                    List<string> files = new List<string>();
                    files.Add(pdfPath);
                    mailViewModel.Attachments = files;


                    mailViewModel.Subject = subject;

                    // A null or empty body leaves MailViewModel.Body at its default value.
                    if (body != null && body != "")
                        mailViewModel.Body = body;
                    this.emailHelperService.SendEmail(mailServerVM, mailViewModel);
                }


                // A recurring request stores an FFEmailReport row even when no mail went out
                // because the file was missing. ReportId is fixed at 11 whatever the pageID.
                if (recurring)
                {
                    long userID = userService.GetUser(MyHelper.UserName).ID;
                    //create email report record
                    long tempId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                    // The branch saved is whatever GetBranch returns for the company alone. It is
                    // not the branch carried in data.
                    FFBranch branch = ffBranchService.GetBranch(w => w.CompanyId == tempId);
                    FFEmailReport email = new FFEmailReport()
                    {
                        ReportId = 11,
                        CreatedDateTime = DateTime.Now,
                        CompanyCode = MyHelper.CompanyCode,
                        BranchId = branch.ID,
                        UserId = (int)userID,
                        Email = recipient,
                        BranchName = branch.BranchName,
                    };
                    ffEmailReportService.CreateFFEmailReport(email);
                    ffEmailReportService.SaveFFEmailReport();

                }

            }

            catch (Exception ex)
            {
                // Any exception, including the Telerik "ERROR" case and mail failures, produces
                // this generic message. The details go to the exception log together with every
                // input and the current user and company.
                success = false;
                errorMessage = "Error on sending manual email. Please contact FensaTix Support for assistance. ";
                ex.WriteExceptionLog(recipient, subject, body, recurring, pageID, isTelerik, data, MyHelper.UserName, MyHelper.CompanyCode);

            }

            // The reply is a two-value tuple, success first and message second; the JSON
            // serializer writes them as Item1 and Item2.
            var dataResult = new Tuple<bool, string>(success, errorMessage);
            var jsonWithSerialization = new JsonResult()
            {
                Data = dataResult,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
            return jsonWithSerialization;
        }

        /// <summary>
        /// Emails a saved health check HTML file as the message body. type chooses the folder and
        /// file prefix ("fensatix" or "retailcam"), and dateTime is the suffix in the file name.
        /// For example, "FensaTixHealthCheckHtml" + dateTime + ".html" is looked up under the
        /// company's folder.
        /// </summary>
        public bool sendEmail(string toEmail, string dateTime, string type)
        {
            bool isSuccess = false;
            string body;
            string path = string.Empty;
            string folder = string.Empty;
            string subject = string.Empty;

            if (type == "fensatix")
            {
                folder = FensaTix + MyHelper.CompanyName + "\\";
                path = folder + "FensaTixHealthCheckHtml" + dateTime + ".html";
                subject = "FensaTix Health Check Report";
            }
            else if (type == "retailcam")
            {
                folder = RetailCam + MyHelper.CompanyName + "\\";
                path = folder + "RetailCamHealthCheckHtml" + dateTime + ".html";
                subject = "Retail Cam Health Check Report";
            }

            // dateTime comes from the caller and could contain ".." segments, so the resolved path
            // must stay inside folder; if it does not, nothing is sent and false is returned. An
            // unknown type leaves path empty, which skips this check.
            if (path != string.Empty && !IsPathInsideFolder(path, folder))
            {
                return false;
            }

            // The file's content becomes the mail body and the sender is the current user's email
            // from MyHelper. The result is whatever Utility.sendEmail reports.
            body = Utility.getEmailContent(path);

            string fromEmail = MyHelper.Email;

            isSuccess = Utility.sendEmail(fromEmail, toEmail, subject, body);
            return isSuccess;
        }

        /// <summary>
        /// Resolves both paths to absolute form, then tests whether the file path starts with the
        /// folder path.
        /// </summary>
        private static bool IsPathInsideFolder(string path, string folder)
        {
            string fullFolder = Path.GetFullPath(folder);
            // A trailing separator is added so that a sibling folder whose name starts the same
            // way is rejected. For example, folder C:\R\Acme must not accept C:\R\AcmeOld\x.html.
            if (!fullFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                fullFolder += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(path);
            // The comparison ignores case, as Windows paths do. GetFullPath has already resolved
            // ".." segments, so C:\R\Acme\..\Other\x.html becomes C:\R\Other\x.html and fails the
            // test.
            return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Emails the company-wide weekly report. It returns false only when the mail step throws;
        /// failures in the generator or the recurring record reach the caller as exceptions.
        /// </summary>
        public bool manualSendWeeklyReportEmail(string recipient, string subject, string body, bool recurring, string start, string end, bool pdf, string selectedRegionID = "", bool isTelerik = false, string telerikData = "")
        {
            string localfile = "";
            if (!isTelerik)
            {
                // An access token for the current user and company is passed to the PhantomJS
                // script as one of its arguments.
                string tzAddToken = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0);
                string phantomjsFolder = ContentFolder + "phantomjs\\";
                string argument1 = "generate_pdf.js \"" + TormeToURLPDF + "FensaTix/newCompanyWideWeeklyStandardReport?start=" + Uri.EscapeDataString(start ?? "") + "&end=" + Uri.EscapeDataString(end ?? "") + "&pdf=" + pdf + "&pdfCompanyCode="+MyHelper.CompanyCode+"&selectedRegionID=" + Uri.EscapeDataString(selectedRegionID) + "\" \"" + FensaTix + "Company Weekly Report\\" + MyHelper.CompanyName + "\\Company Weekly Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf\" " + tzAddToken + " \"" + TormeToURLPDF.Split('/')[2] + "\"";

                //Log File Being Used
                Utility.CheckFunctionIsStillUsing("FensaTix-manualSendWeeklyReportEmail", argument1, "PhantomJSCheck");

                // Starts the generator without a window and blocks the request until it exits, so
                // the PDF is complete before it is checked below.
                ProcessStartInfo processStartTransactionWriterService = new ProcessStartInfo(phantomjsFolder + "phantomjsgenerate");
                processStartTransactionWriterService.Arguments = argument1;
                processStartTransactionWriterService.CreateNoWindow = true;
                processStartTransactionWriterService.UseShellExecute = false;
                processStartTransactionWriterService.WorkingDirectory = phantomjsFolder;
                Process processTransactionWriterService = Process.Start(processStartTransactionWriterService);
                processTransactionWriterService.WaitForExit();

                // This path must be built exactly like the output path in argument1, because that
                // is where the script writes the PDF.
                localfile = FensaTix + "Company Weekly Report\\" + MyHelper.CompanyName + "\\Company Weekly Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            }
            else
            {
                // The Telerik helper's return value is used as the path as it is and goes through
                // the same File.Exists check.
                localfile = CreateTelerikReportForDownload(telerikData);
            }

            try
            {
                // Mail settings follow ManualSendEmailGeneric. The difference is that recipient is
                // added as one address, without splitting on semicolons.
                if (System.IO.File.Exists(localfile))
                {
                    long companyID = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode).ID;

                    CompanySetting companyMailSetting = companySettingService.GetCompanySetting(w => w.CompanyId == companyID);
                    MailServerViewModel mailServerVM = new MailServerViewModel();

                    mailServerVM.SMTPUseSSL = companyMailSetting.SMTPUseSSL;
                    if (!companyMailSetting.SMTPUse)
                    {

                        mailServerVM.SMTPFrom = MailAddress;
                        mailServerVM.SMTPUsername = MailAddress;
                        mailServerVM.SMTPPassword = MailPassword;
                        mailServerVM.SMTPRequiredAuthentication = true;
                        mailServerVM.SMTPPort = Convert.ToInt16(MailPort);
                        mailServerVM.SMTPServer = MailServer;
                    }
                    else
                    {

                        mailServerVM.SMTPFrom = companyMailSetting.SMTPFrom;
                        mailServerVM.SMTPUsername = companyMailSetting.SMTPUsername;
                        mailServerVM.SMTPPassword = companyMailSetting.SMTPPassword;
                        mailServerVM.SMTPRequiredAuthentication = companyMailSetting.SMTPRequiredAuthentication;
                        mailServerVM.SMTPPort = companyMailSetting.SMTPPort;
                        mailServerVM.SMTPServer = companyMailSetting.SMTPServer;
                    }
                    MailViewModel mailViewModel = new MailViewModel();
                    List<string> to = new List<string>();
                    to.Add(recipient);
                    mailViewModel.To = to;

                    List<string> files = new List<string>();
                    files.Add(localfile);
                    mailViewModel.Attachments = files;


                    mailViewModel.Subject = subject;

                    if (body != null && body != "")
                        mailViewModel.Body = body;
                    this.emailHelperService.SendEmail(mailServerVM, mailViewModel);
                }
            }
            catch
            {
                // Any failure while building or sending the mail returns false and skips the
                // recurring record.
                return false;
            }

            // This runs even when the file was missing. ReportId 3 is stored, with the branch that
            // GetBranch returns for the company.
            if (recurring)
            {
                long userID = userService.GetUser(MyHelper.UserName).ID;
                //create email report record
                long tempId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                FFBranch branch = ffBranchService.GetBranch(w => w.CompanyId == tempId);
                FFEmailReport email = new FFEmailReport()
                {
                    ReportId = 3,
                    CreatedDateTime = DateTime.Now,
                    CompanyCode = MyHelper.CompanyCode,
                    BranchId = branch.ID,
                    UserId = (int)userID,
                    Email = recipient,
                    BranchName = branch.BranchName,
                };
                ffEmailReportService.CreateFFEmailReport(email);
                ffEmailReportService.SaveFFEmailReport();

            }

            // True means the mail step did not throw; it does not mean a message was sent.
            return true;
        }

        /// <summary>
        /// Daily counterpart of manualSendWeeklyReportEmail, with the same return rules. It takes
        /// one date instead of a range, renders the companyDailyReport page, writes to the Company
        /// Daily Report folder and stores ReportId 11 for recurring rows.
        /// </summary>
        public bool manualSendDailyReportEmail(string recipient, string subject, string body, bool recurring, string date, bool pdf, string selectedRegionID = "", bool isTelerik = false, string telerikData = "")
        {
            string localfile = "";
            if (!isTelerik)
            {
                string tzAddToken = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0);

                string phantomjsFolder = ContentFolder + "phantomjs\\";

                // Here the company code is URL-escaped as well. The output file again carries
                // yesterday's date, as "Company Daily Report-Acme-" plus that date and ".pdf".
                string argument1 = "generate_pdf.js \"" + TormeToURLPDF + "FensaTix/companyDailyReport?date=" + Uri.EscapeDataString(date ?? "") + "&pdf=" + pdf + "&pdfCompanyCode=" + Uri.EscapeDataString(MyHelper.CompanyCode) + "&selectedRegionID=" + Uri.EscapeDataString(selectedRegionID) + "\" \"" + FensaTix + "Company Daily Report\\" + MyHelper.CompanyName + "\\Company Daily Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf\" " + tzAddToken + " \"" + TormeToURLPDF.Split('/')[2] + "\"";

                //Log File Being Used
                Utility.CheckFunctionIsStillUsing("FensaTix-manualSendDailyReportEmail", argument1, "PhantomJSCheck");

                ProcessStartInfo processStartTransactionWriterService = new ProcessStartInfo(phantomjsFolder + "phantomjsgenerate");
                processStartTransactionWriterService.Arguments = argument1;
                processStartTransactionWriterService.CreateNoWindow = true;
                processStartTransactionWriterService.UseShellExecute = false;
                processStartTransactionWriterService.WorkingDirectory = phantomjsFolder;
                Process processTransactionWriterService = Process.Start(processStartTransactionWriterService);
                // A blocking wait, so the PDF exists before localfile is checked.
                processTransactionWriterService.WaitForExit();

                // This must match the output path given in argument1.
                localfile = FensaTix + "Company Daily Report\\" + MyHelper.CompanyName + "\\Company Daily Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            }
            else
            {
                // The Telerik path is used as returned and is checked by File.Exists like the
                // PhantomJS output.
                localfile = CreateTelerikReportForDownload(telerikData);
            }
            try
            {
                // The SMTP choice is the same as in the weekly method, with one recipient and one
                // attachment.
                if (System.IO.File.Exists(localfile))
                {
                    long companyID = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode).ID;

                    CompanySetting companyMailSetting = companySettingService.GetCompanySetting(w => w.CompanyId == companyID);
                    MailServerViewModel mailServerVM = new MailServerViewModel();

                    mailServerVM.SMTPUseSSL = companyMailSetting.SMTPUseSSL;
                    if (!companyMailSetting.SMTPUse)
                    {

                        mailServerVM.SMTPFrom = MailAddress;
                        mailServerVM.SMTPUsername = MailAddress;
                        mailServerVM.SMTPPassword = MailPassword;
                        mailServerVM.SMTPRequiredAuthentication = true;
                        mailServerVM.SMTPPort = Convert.ToInt16(MailPort);
                        mailServerVM.SMTPServer = MailServer;
                    }
                    else
                    {

                        mailServerVM.SMTPFrom = companyMailSetting.SMTPFrom;
                        mailServerVM.SMTPUsername = companyMailSetting.SMTPUsername;
                        mailServerVM.SMTPPassword = companyMailSetting.SMTPPassword;
                        mailServerVM.SMTPRequiredAuthentication = companyMailSetting.SMTPRequiredAuthentication;
                        mailServerVM.SMTPPort = companyMailSetting.SMTPPort;
                        mailServerVM.SMTPServer = companyMailSetting.SMTPServer;
                    }
                    MailViewModel mailViewModel = new MailViewModel();
                    List<string> to = new List<string>();
                    to.Add(recipient);
                    mailViewModel.To = to;

                    List<string> files = new List<string>();
                    files.Add(localfile);
                    mailViewModel.Attachments = files;


                    mailViewModel.Subject = subject;

                    if (body != null && body != "")
                        mailViewModel.Body = body;
                    this.emailHelperService.SendEmail(mailServerVM, mailViewModel);
                }
            }
            catch
            {
                // Mail failures return false and skip the recurring record.
                return false;
            }

            // ReportId 11 is stored, the same number the generic method uses.
            if (recurring)
            {
                long userID = userService.GetUser(MyHelper.UserName).ID;
                //create email report record
                long tempId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                FFBranch branch = ffBranchService.GetBranch(w => w.CompanyId == tempId);
                FFEmailReport email = new FFEmailReport()
                {
                    ReportId = 11,
                    CreatedDateTime = DateTime.Now,
                    CompanyCode = MyHelper.CompanyCode,
                    BranchId = branch.ID,
                    UserId = (int)userID,
                    Email = recipient,
                    BranchName = branch.BranchName,
                };
                ffEmailReportService.CreateFFEmailReport(email);
                ffEmailReportService.SaveFFEmailReport();

            }

            return true;
        }

        /// <summary>
        /// Emails a single store's weekly report and returns the outcome as a ResponseVM in JSON.
        /// Unlike the other methods, the branch comes from BranchId, the output folder is created
        /// first, and failures are reported through ErrorMessage instead of a boolean.
        /// </summary>
        public JsonResult manualSendStoreWeeklyReportEmail(string recipient, string subject, string body, long BranchId, bool recurring, string start, string end, bool pdf)
        {
            ResponseVM message = new ResponseVM();
            try
            {                
                // The file sits under Store Weekly Report and the company name, with yesterday's
                // date in its name.
                string fileName = FensaTix + "Store Weekly Report\\" + MyHelper.CompanyName + "\\Store Weekly Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
                // Makes sure the company's folder exists so that the generator can write the PDF
                // into it.
                Utility.CreateMultipleDirectoryIfNotExists(new System.IO.FileInfo(fileName).Directory.FullName);

                string tzAddToken = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0);
                string phantomjsFolder = this.ContentFolder + "phantomjs\\";
                // The arguments are laid out as in the company weekly method, with pdf and
                // BranchId first in the query and start and end URL-escaped.
                string argument1 = "generate_pdf.js \"" + TormeToURLPDF + "FensaTix/newWeeklyStandardReport?pdf=" + pdf + "&BranchId=" + BranchId + "&start=" + Uri.EscapeDataString(start ?? "") + "&end=" + Uri.EscapeDataString(end ?? "") + "\" \"" + fileName + "\"" + tzAddToken + " \"" + TormeToURLPDF.Split('/')[2] + "\"";

                //Log File Being Used
                Utility.CheckFunctionIsStillUsing("FensaTix-manualSendStoreWeeklyReportEmail", argument1, "PhantomJSCheck");

                // Runs the .exe directly with CreateNoWindow false and waits for it to exit before
                // looking for the file.
                ProcessStartInfo processStartTransactionWriterService = new ProcessStartInfo(phantomjsFolder + "phantomjsgenerate.exe");
                processStartTransactionWriterService.Arguments = argument1;
                processStartTransactionWriterService.CreateNoWindow = false;
                processStartTransactionWriterService.UseShellExecute = false;
                processStartTransactionWriterService.WorkingDirectory = phantomjsFolder;
                Process processTransactionWriterService = Process.Start(processStartTransactionWriterService);
                processTransactionWriterService.WaitForExit();

                try
                {
                    // fileName serves as both the output path and the attachment, so the two
                    // always name the same file.
                    if (System.IO.File.Exists(fileName))
                    {
                        long companyID = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode).ID;

                        CompanySetting companyMailSetting = companySettingService.GetCompanySetting(w => w.CompanyId == companyID);
                        MailServerViewModel mailServerVM = new MailServerViewModel();

                        mailServerVM.SMTPUseSSL = companyMailSetting.SMTPUseSSL;
                        if (!companyMailSetting.SMTPUse)
                        {

                            mailServerVM.SMTPFrom = MailAddress;
                            mailServerVM.SMTPUsername = MailAddress;
                            mailServerVM.SMTPPassword = MailPassword;
                            mailServerVM.SMTPRequiredAuthentication = true;
                            mailServerVM.SMTPPort = Convert.ToInt16(MailPort);
                            mailServerVM.SMTPServer = MailServer;
                        }
                        else
                        {

                            mailServerVM.SMTPFrom = companyMailSetting.SMTPFrom;
                            mailServerVM.SMTPUsername = companyMailSetting.SMTPUsername;
                            mailServerVM.SMTPPassword = companyMailSetting.SMTPPassword;
                            mailServerVM.SMTPRequiredAuthentication = companyMailSetting.SMTPRequiredAuthentication;
                            mailServerVM.SMTPPort = companyMailSetting.SMTPPort;
                            mailServerVM.SMTPServer = companyMailSetting.SMTPServer;
                        }
                        MailViewModel mailViewModel = new MailViewModel();
                        List<string> to = new List<string>();
                        to.Add(recipient);
                        mailViewModel.To = to;

                        List<string> files = new List<string>();
                        files.Add(fileName);
                        mailViewModel.Attachments = files;


                        mailViewModel.Subject = subject;

                        if (body != null && body != "")
                            mailViewModel.Body = body;
                        // The send result becomes the reply, so its fields reach the client.
                        message = this.emailHelperService.SendEmail(mailServerVM, mailViewModel);
                    }
                    else
                    {
                        // A missing file is logged with the executable path and its exit code. The
                        // reply stays as the empty ResponseVM, and the recurring step still runs.
                        Utility.WriteExceptionLog(new Exception("PhantomJS Generated file not found"), new object[] { processStartTransactionWriterService.FileName, processTransactionWriterService.ExitCode });
                    }
                }
                catch(Exception ex)
                {
                    // Mail errors are logged with the generator's path and working folder and
                    // returned at once, so no recurring record is written.
                    Utility.WriteExceptionLog(ex, new object[] { processStartTransactionWriterService.FileName, processStartTransactionWriterService.WorkingDirectory });
                    message.ErrorMessage = ex.Message;
                    return new JsonResult()
                    {
                        Data = message,
                        JsonRequestBehavior = JsonRequestBehavior.AllowGet
                    };
                }
                // The branch is matched on both the company and BranchId, and ReportId 2 is stored
                // for this report.
                if (recurring)
                {
                    long userID = userService.GetUser(MyHelper.UserName).ID;
                    //create email report record
                    long tempId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                    FFBranch branch = ffBranchService.GetBranch(w => w.CompanyId == tempId && w.ID == BranchId);
                    FFEmailReport email = new FFEmailReport()
                    {
                        ReportId = 2,
                        CreatedDateTime = DateTime.Now,
                        CompanyCode = MyHelper.CompanyCode,
                        BranchId = branch.ID,
                        UserId = (int)userID,
                        Email = recipient,
                        BranchName = branch.BranchName,
                    };
                    ffEmailReportService.CreateFFEmailReport(email);
                    ffEmailReportService.SaveFFEmailReport();
                }

            }
            catch (Exception ex)
            {

                // Failures outside the mail step, such as starting the generator or saving the
                // record, end here. The reply carries the exception text, and the log records
                // every input.
                message.ErrorMessage = ex.Message;
                Utility.WriteExceptionLog(ex, "", "", new object[] { recipient, subject, body, BranchId, recurring, start, end, pdf });
            }
            return new JsonResult()
            {
                Data = message,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }


    }
}
