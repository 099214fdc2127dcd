/*
 * Emails one report PDF to a single recipient per call and, when asked, records the send as a
 * recurring FFEmailReport entry. Each method first gets a PDF path in one of two ways. One
 * launches a PhantomJS child process that renders the app's own report page, with an encrypted
 * access token, to a file named after the company and the previous day. The other takes the path
 * returned by CreateTelerikReportForDownload. Only if that file exists does the method build SMTP
 * settings, from the company setting or the controller's Mail fields, and send the mail; a failure
 * in that send stage returns false and skips the recurring record, while a call that raises no
 * exception returns true.
 */
using SimpleInjector;
using SimpleInjector.Integration.Web;
using SimpleInjector.Integration.Web.Mvc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using System.Drawing.Imaging;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System.Security.Principal;
using System.Web.Configuration;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Data.Entity;
using System.Diagnostics;
using System.Web.Security;
using System.Web;
using System.Linq;
using Quartz;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Linq.Expressions;
using System.Web.Mvc;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using System.Data.Entity;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.Services.CompositeService;
using TormeTo.ViewModel;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : System.Web.Mvc.Controller
    {
        #region #scheduler

        #region Email Functions
        /// <summary>
        /// Sends the mall monthly report for one branch and month. With isTelerik false, PhantomJS
        /// renders the PDF from MallMonthlyReportViewer with the pdf flag, BranchId and month in
        /// the query. With isTelerik true, telerikData alone decides the PDF, month and pdf are
        /// unused, and BranchId only reaches the recurring record. A missing PDF sends nothing yet
        /// still returns true.
        /// </summary>
        public bool manualSendMallMonthlyReportEmail(string recipient, string subject, string body, bool recurring, int BranchId,
            string month, bool pdf, bool isTelerik = false, string telerikData = "")
        {
            String pdfPath = "";
            if (!isTelerik)
            {
                // The token is built from the current company code, user name and company name
                // with the fixed role "admin". It is handed to the render script as its fourth
                // argument.
                string AccessToken = Helper.Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0);
                // ContentFolder must end with a path separator, since the folder name is appended
                // directly; the renderer executable and its script both live in this folder.
                string generateData = ContentFolder + "phantomjs\\";

                string PDFLocation = "generate_pdf.js \"" + TormeToURLPDF + ("FensaTix/MallMonthlyReportViewer?pdf=" + pdf + "&BranchId=" + BranchId + "&month=" + Uri.EscapeDataString(month ?? ""))
                    + "\" \"" + FensaTix + @"Mall Monthly Report\" + MyHelper.CompanyName + @"\Mall Monthly Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd")
                    + ".pdf\" " + AccessToken + " \"" + TormeToURLPDF.Split('/')[2] + "\"";

                // Receives the function name and the full argument string; its return value is not
                // used, so it does not gate the render.
                Helper.Utility.CheckFunctionIsStillUsing("FensaTix-manualSendMallMonthlyReportEmail", PDFLocation, "PhantomJSCheck");

                // The executable phantomjsgenerate in the phantomjs folder is run directly,
                // because UseShellExecute is false, and without a window.
                ProcessStartInfo startInfo = new ProcessStartInfo(generateData + "phantomjsgenerate");
                startInfo.Arguments = PDFLocation;
                startInfo.CreateNoWindow = true;
                startInfo.UseShellExecute = false;
                // generate_pdf.js is given by bare name, so setting the working directory to the
                // same folder is what lets a relative lookup find it.
                startInfo.WorkingDirectory = generateData;
                // WaitForExit has no timeout and blocks the request until the renderer ends, so
                // the file is complete before the existence check. The exit code is not read;
                // success is judged only by whether the file below exists.
                var proc = Process.Start(startInfo);
                proc.WaitForExit();

                // Must match the output path in the argument string character for character,
                // including the previous-day stamp from DateTime.Now.AddDays(-1). If the folder or
                // name text changes in only one place, File.Exists fails and nothing is sent.
                pdfPath = FensaTix + @"Mall Monthly Report\" + MyHelper.CompanyName + @"\Mall Monthly Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            }
            else
            {
                // The returned path is used as is and goes through the same existence check; the
                // PhantomJS arguments are never built on this path.
                pdfPath = CreateTelerikReportForDownload(telerikData);
            }


            // Only the lookup and send are guarded; exceptions from rendering above or from the
            // recurring step below reach the caller.
            try
            {
                // A missing file is not treated as an error: no mail is sent, false is not
                // returned, and control falls through to the recurring step.
                if (System.IO.File.Exists(pdfPath))
                {
                    //To get Email Config
                    long tempId = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode).ID;
                    // The company is found by code and its setting by company ID; a null company
                    // or setting throws inside the try and yields false.
                    CompanySetting emailSetting = companySettingService.GetCompanySetting(w => w.CompanyId == tempId);

                    MailServerViewModel mailServer = new MailServerViewModel();
                    // SSL always comes from the company setting, even when the rest of the server
                    // details fall back to the controller fields.
                    mailServer.SMTPUseSSL = emailSetting.SMTPUseSSL;

                    // Default Email Config from Web.Config
                    if (!emailSetting.SMTPUse)
                    {
                        // The fallback uses the single configured address as both sender and login
                        // name, with authentication forced on.
                        mailServer.SMTPFrom = MailAddress;
                        mailServer.SMTPUsername = MailAddress;
                        mailServer.SMTPPassword = MailPassword;
                        mailServer.SMTPRequiredAuthentication = true;

                        // Convert.ToInt16 accepts -32768 to 32767, so "587" converts, while a
                        // non-numeric or out-of-range value throws and the method returns false.
                        mailServer.SMTPPort = Convert.ToInt16(MailPort);
                        mailServer.SMTPServer = MailServer;
                    }
                    // Use Getted Email Config
                    else
                    {
                        // The company's own SMTP fields are copied unchanged, including whether
                        // authentication is required.
                        mailServer.SMTPFrom = emailSetting.SMTPFrom;
                        mailServer.SMTPUsername = emailSetting.SMTPUsername;
                        mailServer.SMTPPassword = emailSetting.SMTPPassword;
                        mailServer.SMTPRequiredAuthentication = emailSetting.SMTPRequiredAuthentication;
                        mailServer.SMTPPort = emailSetting.SMTPPort;
                        mailServer.SMTPServer = emailSetting.SMTPServer;
                    }

                    // The mail has one recipient, the recipient string as given, and one
                    // attachment, the PDF.
                    MailViewModel storeMail = new MailViewModel();
                    List<string> storeRecipients = new List<string>();
                    storeRecipients.Add(recipient);
                    storeMail.To = storeRecipients;

                    List<string> list = new List<string>();
                    list.Add(pdfPath);
                    storeMail.Attachments = list;
                    // Subject is always set, even when null; Body keeps its MailViewModel default
                    // when body is null or empty.
                    storeMail.Subject = subject;
                    //Check If body is empty
                    if (body != null && body != "") { storeMail.Body = body; }


                    // Sending happens inside the try, so any exception it raises becomes a false
                    // result.
                    emailHelperService.SendEmail(mailServer, storeMail);
                }
            }
            catch
            {
                {
                    // Returning here skips the recurring record, so a failed send is never
                    // registered as recurring.
                    return false;
                }
            }

            // This runs after a successful send, and also when a missing PDF meant nothing was
            // sent.
            if (recurring == true)
            {
                // User and company are looked up again by name and code, this time through
                // userService and companyService rather than the ffCompositeService call used in
                // the send stage.
                long tempstuffId = userService.GetUser(MyHelper.UserName).ID;
                long tempId = companyService.GetCompany(MyHelper.CompanyCode).ID;

                // The recurring entry uses the company branch matching the BranchId argument.
                // GetBranch returning null makes tempBranch.ID throw.
                FFBranch tempBranch = ffBranchService.GetBranch(w => w.CompanyId == tempId && w.ID == BranchId);
                // UserId narrows the long user ID with an int cast, which in the default unchecked
                // context keeps only the low 32 bits; BranchName is copied from the branch row as
                // it stands now.
                FFEmailReport fFEmailReport = new FFEmailReport()
                {
                    ReportId = 22,
                    CreatedDateTime = DateTime.Now,
                    CompanyCode = MyHelper.CompanyCode,
                    BranchId = tempBranch.ID,
                    UserId = (int)tempstuffId,
                    Email = recipient,
                    BranchName = tempBranch.BranchName
                };
                // Create is followed by Save on each such call; this code makes no check for an
                // existing entry for the same recipient and branch.
                ffEmailReportService.CreateFFEmailReport(fFEmailReport);
                ffEmailReportService.SaveFFEmailReport();
            }

            // True means no exception reached the catch, not that a mail went out.
            return true;

        }

        /// <summary>
        /// Same flow as the mall report, with the site opening and closing report and ReportId 2
        /// for the recurring entry. BranchId goes into the page URL and into the recurring
        /// entry.
        /// </summary>
        public bool manualSendStoreHourReportEmail(string recipient, string subject, string body, long BranchId, bool recurring, bool isTelerik = false, string telerikData = "")
        {
            String pdfPath = "";
            if (!isTelerik)
            {
                // This is the same token the other senders build: current company and user with
                // the fixed role "admin".
                string AccessToken = Helper.Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0);

                string generateData = ContentFolder + "phantomjs\\";

                // BranchId is appended as a separate query key.
                string PDFLocation = "generate_pdf.js \"" + TormeToURLPDF + "FensaTix/StoreHourReport?MenuId=0&indexlist=13&branchId=" + BranchId + "\" \""
                    + FensaTix + @"Site Opening and Closing Report\" + MyHelper.CompanyName + @"\Site Opening and Closing Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf\" " + AccessToken +
                    " \"" + TormeToURLPDF.Split('/')[2] + "\"";

                Helper.Utility.CheckFunctionIsStillUsing("FensaTix-manualSendStoreHourReportEmail", PDFLocation, "PhantomJSCheck");

                ProcessStartInfo startInfo = new ProcessStartInfo(generateData + "phantomjsgenerate");
                startInfo.Arguments = PDFLocation;
                startInfo.CreateNoWindow = true;
                startInfo.UseShellExecute = false;
                startInfo.WorkingDirectory = generateData;
                var proc = Process.Start(startInfo);
                // The render blocks until the renderer exits. Because the file name carries only
                // the company and the previous day, every call for that company on the same day
                // targets the same path.
                proc.WaitForExit();
                // Rebuilt from the same pieces as the output argument; the two must stay in step
                // for the existence check to find the file.
                pdfPath = FensaTix + @"Site Opening and Closing Report\" + MyHelper.CompanyName + @"\Site Opening and Closing Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            }
            else
            {
                // With isTelerik true, BranchId plays no part in the PDF and only reaches the
                // recurring record.
                pdfPath = CreateTelerikReportForDownload(telerikData);
            }


            try
            {
                // A missing file skips the send and still leads to true.
                if (System.IO.File.Exists(pdfPath))
                {
                    //To get Email Config
                    long tempId = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode).ID;
                    CompanySetting emailSetting = companySettingService.GetCompanySetting(w => w.CompanyId == tempId);

                    MailServerViewModel mailServer = new MailServerViewModel();
                    mailServer.SMTPUseSSL = emailSetting.SMTPUseSSL;

                    // Default Email Config from Web.Config
                    if (!emailSetting.SMTPUse)
                    {
                        mailServer.SMTPFrom = MailAddress;
                        mailServer.SMTPUsername = MailAddress;
                        mailServer.SMTPPassword = MailPassword;
                        mailServer.SMTPRequiredAuthentication = true;

                        // This is the same fallback as the mall report; a port outside the Int16
                        // range throws and ends in false.
                        mailServer.SMTPPort = Convert.ToInt16(MailPort);
                        mailServer.SMTPServer = MailServer;
                    }
                    // Use Getted Email Config
                    else
                    {
                        mailServer.SMTPFrom = emailSetting.SMTPFrom;
                        mailServer.SMTPUsername = emailSetting.SMTPUsername;
                        mailServer.SMTPPassword = emailSetting.SMTPPassword;
                        mailServer.SMTPRequiredAuthentication = emailSetting.SMTPRequiredAuthentication;
                        mailServer.SMTPPort = emailSetting.SMTPPort;
                        mailServer.SMTPServer = emailSetting.SMTPServer;
                    }

                    MailViewModel storeMail = new MailViewModel();
                    List<string> storeRecipients = new List<string>();
                    storeRecipients.Add(recipient);
                    storeMail.To = storeRecipients;

                    List<string> list = new List<string>();
                    list.Add(pdfPath);
                    storeMail.Attachments = list;
                    storeMail.Subject = subject;
                    //Check If body is empty
                    if (body != null && body != "") { storeMail.Body = body; }


                    // Any exception from the send is caught below and reported as false.
                    emailHelperService.SendEmail(mailServer, storeMail);
                }
            }
            catch
            {
                {
                    // Returns before the recurring step, so nothing is recorded for a failed send.
                    return false;
                }
            }
            if (recurring == true)
            {
                long tempstuffId = userService.GetUser(MyHelper.UserName).ID;
                long tempId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                // Filtering by both company and ID means a BranchId from another company matches
                // no branch, and reading tempBranch.ID then fails outside the try.
                FFBranch tempBranch = ffBranchService.GetBranch(w => w.CompanyId == tempId && w.ID == BranchId);

                //Set email is recurring
                FFEmailReport fFEmailReport = new FFEmailReport()
                {
                    ReportId = 2,
                    CreatedDateTime = DateTime.Now,
                    CompanyCode = MyHelper.CompanyCode,
                    BranchId = tempBranch.ID,
                    UserId = (int)tempstuffId,
                    Email = recipient,
                    BranchName = tempBranch.BranchName
                };

                ffEmailReportService.CreateFFEmailReport(fFEmailReport);
                ffEmailReportService.SaveFFEmailReport();
            }

            return true;

        }

        /// <summary>
        /// Sends the company-wide opening and closing report for a date and an optional region. The
        /// PhantomJS URL carries the escaped date, the pdf flag, the company code and the region;
        /// with isTelerik true these are unused and telerikData decides the PDF. The recurring
        /// record is tied to whichever branch the service returns for the company alone, not to a
        /// chosen branch.
        /// </summary>
        public bool manualSendCompanyStoreHourReportEmail(string recipient, string subject, string body, bool recurring, string date, bool pdf, string selectedRegionID = "", bool isTelerik = false, string telerikData = "")
        {
            String pdfPath = "";
            if (!isTelerik)
            {
                string AccessToken = Helper.Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0);

                string generateData = ContentFolder + "phantomjs\\";

                // date and selectedRegionID are escaped before going into the query string. A null
                // date or selectedRegionID becomes empty.
                string PDFLocation = "generate_pdf.js \"" + TormeToURLPDF + "FensaTix/CompanyStoreHourReport?selectedDate=" + Uri.EscapeDataString(date ?? "")
                    + "&pdf=" + pdf.ToString() + "&pdfCompanyCode=" + Uri.EscapeDataString(MyHelper.CompanyCode) + "&selectedRegionID=" + Uri.EscapeDataString(selectedRegionID ?? "") + "\" \""
                    + FensaTix + @"Company Opening and Closing Report\" + MyHelper.CompanyName + @"\Company Opening and Closing Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf\" " + AccessToken
                    + " \"" + TormeToURLPDF.Split('/')[2] + "\"";

                // By this point the company code has passed through Uri.EscapeDataString with no
                // null fallback, unlike date and region, so a null code would already have thrown
                // ArgumentNullException outside the try.
                Helper.Utility.CheckFunctionIsStillUsing("FensaTix-manualSendCompanyStoreHourReportEmail", PDFLocation, "PhantomJSCheck");

                // The renderer runs from the phantomjs folder exactly as in the other senders.
                ProcessStartInfo startInfo = new ProcessStartInfo(generateData + "phantomjsgenerate");
                startInfo.Arguments = PDFLocation;
                startInfo.CreateNoWindow = true;
                startInfo.UseShellExecute = false;
                startInfo.WorkingDirectory = generateData;
                var proc = Process.Start(startInfo);
                proc.WaitForExit();
                // "Company Opening and Closing Report" is both the folder under FensaTix and the
                // file name prefix, as in the argument string.
                pdfPath = FensaTix + @"Company Opening and Closing Report\" + MyHelper.CompanyName + @"\Company Opening and Closing Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            }
            else
            {
                pdfPath = CreateTelerikReportForDownload(telerikData);
            }

            try
            {
                if (System.IO.File.Exists(pdfPath))
                {
                    //To get Email Config
                    long tempId = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode).ID;
                    // The mail settings involve no branch; they are chosen per company for every
                    // report here.
                    CompanySetting emailSetting = companySettingService.GetCompanySetting(w => w.CompanyId == tempId);

                    MailServerViewModel mailServer = new MailServerViewModel();
                    mailServer.SMTPUseSSL = emailSetting.SMTPUseSSL;

                    // Default Email Config from Web.Config
                    if (!emailSetting.SMTPUse)
                    {
                        mailServer.SMTPFrom = MailAddress;
                        mailServer.SMTPUsername = MailAddress;
                        mailServer.SMTPPassword = MailPassword;
                        mailServer.SMTPRequiredAuthentication = true;

                        mailServer.SMTPPort = Convert.ToInt16(MailPort);
                        mailServer.SMTPServer = MailServer;
                    }
                    // Use Getted Email Config
                    else
                    {
                        mailServer.SMTPFrom = emailSetting.SMTPFrom;
                        mailServer.SMTPUsername = emailSetting.SMTPUsername;
                        mailServer.SMTPPassword = emailSetting.SMTPPassword;
                        mailServer.SMTPRequiredAuthentication = emailSetting.SMTPRequiredAuthentication;
                        mailServer.SMTPPort = emailSetting.SMTPPort;
                        mailServer.SMTPServer = emailSetting.SMTPServer;
                    }

                    MailViewModel storeMail = new MailViewModel();
                    List<string> storeRecipients = new List<string>();
                    storeRecipients.Add(recipient);
                    storeMail.To = storeRecipients;

                    List<string> list = new List<string>();
                    list.Add(pdfPath);
                    storeMail.Attachments = list;
                    storeMail.Subject = subject;
                    //Check If body is empty
                    if (body != null && body != "") { storeMail.Body = body; }


                    emailHelperService.SendEmail(mailServer, storeMail);
                }
            }
            catch
            {
                {
                    return false;
                }
            }
            if (recurring == true)
            {
                long tempstuffId = userService.GetUser(MyHelper.UserName).ID;
                long tempId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                // The filter has no branch condition, so the record gets whichever of the
                // company's branches GetBranch returns; a company with no matching branch leaves
                // nothing to read ID from.
                FFBranch tempBranch = ffBranchService.GetBranch(w => w.CompanyId == tempId);

                //Set email is recurring
                FFEmailReport fFEmailReport = new FFEmailReport()
                {
                    ReportId = 11,
                    CreatedDateTime = DateTime.Now,
                    CompanyCode = MyHelper.CompanyCode,
                    BranchId = tempBranch.ID,
                    UserId = (int)tempstuffId,
                    Email = recipient,
                    BranchName = tempBranch.BranchName
                };

                ffEmailReportService.CreateFFEmailReport(fFEmailReport);
                ffEmailReportService.SaveFFEmailReport();
            }

            return true;

        }

        /// <summary>
        /// Sends the company site comparison report, always rendered by PhantomJS from a fixed URL
        /// with no date, branch or region in it. Its recurring record, like the company opening and
        /// closing one, uses ReportId 11 and whichever branch GetBranch returns for the company.
        /// </summary>
        public bool manualSendStoreComparisonReportEmail(string recipient, string subject, string body,
           bool recurring)
        {
            // The whole render runs outside the try, so a failure to start the renderer or to
            // split the URL reaches the caller instead of returning false.
            string AccessToken = Helper.Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0);
            string generateData = ContentFolder + "phantomjs\\";
            // The query values are fixed literals, so nothing here needs escaping.
            string PDFLocation = "generate_pdf.js \"" + TormeToURLPDF + ("FensaTix/StoreComparisonReport?MenuId=0&indexlist=8")
                + "\" \"" + FensaTix + @"Company Site Comparison Report\" + MyHelper.CompanyName + @"\Company Site Comparison Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd")
                + ".pdf\" " + AccessToken + " \"" + TormeToURLPDF.Split('/')[2] + "\"";

            Helper.Utility.CheckFunctionIsStillUsing("FensaTix-manualSendStoreComparisonReportEmail", PDFLocation, "PhantomJSCheck");

            ProcessStartInfo startInfo = new ProcessStartInfo(generateData + "phantomjsgenerate");
            startInfo.Arguments = PDFLocation;
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;
            startInfo.WorkingDirectory = generateData;
            // With UseShellExecute false, a missing executable makes Process.Start throw
            // Win32Exception here.
            var proc = Process.Start(startInfo);
            proc.WaitForExit();

            // Uses the same previous-day stamp and company folder as the output argument.
            string pdfPath = FensaTix + @"Company Site Comparison Report\" + MyHelper.CompanyName + @"\Company Site Comparison Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";

            try
            {
                // As elsewhere, a missing file skips the mail without any error.
                if (System.IO.File.Exists(pdfPath))
                {
                    //To get Email Config
                    long tempId = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode).ID;
                    CompanySetting emailSetting = companySettingService.GetCompanySetting(w => w.CompanyId == tempId);

                    MailServerViewModel mailServer = new MailServerViewModel();
                    mailServer.SMTPUseSSL = emailSetting.SMTPUseSSL;

                    // Default Email Config from Web.Config
                    if (!emailSetting.SMTPUse)
                    {
                        mailServer.SMTPFrom = MailAddress;
                        mailServer.SMTPUsername = MailAddress;
                        mailServer.SMTPPassword = MailPassword;
                        mailServer.SMTPRequiredAuthentication = true;

                        mailServer.SMTPPort = Convert.ToInt16(MailPort);
                        mailServer.SMTPServer = MailServer;
                    }
                    // Use Getted Email Config
                    else
                    {
                        mailServer.SMTPFrom = emailSetting.SMTPFrom;
                        mailServer.SMTPUsername = emailSetting.SMTPUsername;
                        mailServer.SMTPPassword = emailSetting.SMTPPassword;
                        mailServer.SMTPRequiredAuthentication = emailSetting.SMTPRequiredAuthentication;
                        mailServer.SMTPPort = emailSetting.SMTPPort;
                        mailServer.SMTPServer = emailSetting.SMTPServer;
                    }

                    MailViewModel storeMail = new MailViewModel();
                    List<string> storeRecipients = new List<string>();
                    storeRecipients.Add(recipient);
                    storeMail.To = storeRecipients;

                    List<string> list = new List<string>();
                    list.Add(pdfPath);
                    storeMail.Attachments = list;
                    storeMail.Subject = subject;
                    //Check If body is empty
                    if (body != null && body != "") { storeMail.Body = body; }


                    emailHelperService.SendEmail(mailServer, storeMail);
                }
            }
            catch
            {
                {
                    return false;
                }
            }

            // The record is written even when no PDF was found and no mail went out.
            if (recurring == true)
            {
                long tempstuffId = userService.GetUser(MyHelper.UserName).ID;
                long tempId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                FFBranch tempBranch = ffBranchService.GetBranch(w => w.CompanyId == tempId);

                // UserId narrows the long user ID to int, and BranchName is copied from the branch
                // row at this moment.
                FFEmailReport fFEmailReport = new FFEmailReport()
                {
                    ReportId = 11,
                    CreatedDateTime = DateTime.Now,
                    CompanyCode = MyHelper.CompanyCode,
                    BranchId = tempBranch.ID,
                    UserId = (int)tempstuffId,
                    Email = recipient,
                    BranchName = tempBranch.BranchName
                };
                ffEmailReportService.CreateFFEmailReport(fFEmailReport);
                ffEmailReportService.SaveFFEmailReport();
            }

            return true;

        }

        /// <summary>
        /// Time comparison report for one branch, always rendered with PhantomJS. The recurring
        /// entry uses ReportId 11 and the company branch matching BranchId.
        /// </summary>
        public bool manualSendStoreTimeComparisonReportEmail(string recipient, string subject, string body,
           long BranchId, bool recurring)
        {
            string AccessToken = Helper.Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0);

            string generateData = ContentFolder + "phantomjs\\";

            // As in the store hour report, branchId is appended as a separate query key.
            string PDFLocation = "generate_pdf.js \"" + TormeToURLPDF + "FensaTix/StoreTimeComparisonReport?MenuId=0&indexlist=8&branchId=" + BranchId + "\" \""
                + FensaTix + @"Time Comparison Report\" + MyHelper.CompanyName + @"\Time Comparison Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf\" " + AccessToken +
                " \"" + TormeToURLPDF.Split('/')[2] + "\"";

            Helper.Utility.CheckFunctionIsStillUsing("FensaTix-manualSendStoreTimeComparisonReportEmail", PDFLocation, "PhantomJSCheck");

            // The renderer launch matches the other senders: no shell, no window, and the working
            // directory set to the phantomjs folder.
            ProcessStartInfo startInfo = new ProcessStartInfo(generateData + "phantomjsgenerate");
            startInfo.Arguments = PDFLocation;
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;
            startInfo.WorkingDirectory = generateData;
            var proc = Process.Start(startInfo);
            // There is no timeout, so a renderer that never exits keeps this request waiting.
            proc.WaitForExit();

            // "Time Comparison Report" names both the folder and the file prefix; the previous-day
            // stamp makes every call on the same day look for the same file.
            string pdfPath = FensaTix + @"Time Comparison Report\" + MyHelper.CompanyName + @"\Time Comparison Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";

            try
            {
                // If the file is absent, the method still returns true and may still record the
                // recurring entry.
                if (System.IO.File.Exists(pdfPath))
                {
                    //To get Email Config
                    long tempId = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode).ID;
                    // Mail settings depend only on the company, not on BranchId.
                    CompanySetting emailSetting = companySettingService.GetCompanySetting(w => w.CompanyId == tempId);

                    MailServerViewModel mailServer = new MailServerViewModel();
                    mailServer.SMTPUseSSL = emailSetting.SMTPUseSSL;

                    // Default Email Config from Web.Config
                    if (!emailSetting.SMTPUse)
                    {
                        mailServer.SMTPFrom = MailAddress;
                        mailServer.SMTPUsername = MailAddress;
                        mailServer.SMTPPassword = MailPassword;
                        mailServer.SMTPRequiredAuthentication = true;

                        // This parses the fallback port; values above 32767 overflow Int16 and end
                        // in false via the catch.
                        mailServer.SMTPPort = Convert.ToInt16(MailPort);
                        mailServer.SMTPServer = MailServer;
                    }
                    // Use Getted Email Config
                    else
                    {
                        mailServer.SMTPFrom = emailSetting.SMTPFrom;
                        mailServer.SMTPUsername = emailSetting.SMTPUsername;
                        mailServer.SMTPPassword = emailSetting.SMTPPassword;
                        mailServer.SMTPRequiredAuthentication = emailSetting.SMTPRequiredAuthentication;
                        mailServer.SMTPPort = emailSetting.SMTPPort;
                        mailServer.SMTPServer = emailSetting.SMTPServer;
                    }

                    // One recipient and one attachment; Subject is set as given and Body only when
                    // non-empty.
                    MailViewModel storeMail = new MailViewModel();
                    List<string> storeRecipients = new List<string>();
                    storeRecipients.Add(recipient);
                    storeMail.To = storeRecipients;

                    List<string> list = new List<string>();
                    list.Add(pdfPath);
                    storeMail.Attachments = list;
                    storeMail.Subject = subject;
                    //Check If body is empty
                    if (body != null && body != "") { storeMail.Body = body; }


                    emailHelperService.SendEmail(mailServer, storeMail);
                }
            }
            catch
            {
                {
                    // A failed send returns before the recurring block, so nothing is saved.
                    return false;
                }
            }

            if (recurring == true)
            {
                // The user ID is read by user name and later cast to int for the record.
                long tempstuffId = userService.GetUser(MyHelper.UserName).ID;
                long tempId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                // Both company and BranchId must match, so a BranchId from another company cannot
                // be recorded here.
                FFBranch tempBranch = ffBranchService.GetBranch(w => w.CompanyId == tempId && w.ID == BranchId);

                FFEmailReport fFEmailReport = new FFEmailReport()
                {
                    ReportId = 11,
                    CreatedDateTime = DateTime.Now,
                    CompanyCode = MyHelper.CompanyCode,
                    BranchId = tempBranch.ID,
                    UserId = (int)tempstuffId,
                    Email = recipient,
                    BranchName = tempBranch.BranchName
                };

                // The entry is staged with Create and then persisted with Save, in that order, and
                // only on the recurring path.
                ffEmailReportService.CreateFFEmailReport(fFEmailReport);
                ffEmailReportService.SaveFFEmailReport();
            }

            // Returns true whether or not a mail was sent, as long as no exception reached the
            // catch.
            return true;

        }

        #endregion
        #endregion
    }
}
