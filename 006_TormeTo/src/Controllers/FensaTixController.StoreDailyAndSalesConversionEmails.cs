/*
 * Emails report PDFs to one recipient for five reports: store daily, effectiveness, dashboard,
 * company sales conversion and store sales conversion. Each method either starts an external
 * generator in the content folder's phantomjs directory, which renders a report page into a PDF
 * under this.FensaTix, or, for the two store reports when isTelerik is set, takes a path from
 * CreateTelerikReportForDownload. It then checks that the file exists, builds SMTP settings from
 * the company's CompanySetting or from the controller's own mail fields, and hands the mail to
 * emailHelperService. When recurring is set, an FFEmailReport row is saved afterwards; the
 * effectiveness method has no such step.
 */
using Ionic.Zip;
using AegisImplicitMail;
using MongoDB.Driver;
using MongoDB.Bson;
using Newtonsoft.Json;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime;
using System.Security.Cryptography;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        //New Method for Manual Send
        public bool manualSendStoreDailyReportEmail(string recipient, string subject, string body, long BranchId, bool recurring, bool pdf, string date = "", Boolean isTelerik = false, string telerikData = "")
        {
            // Both branches below assign this path, and it is the only link between making the PDF
            // and the mail step.
            string tempPath = "";
            if (!isTelerik)
            {
                // The token is passed to the generator after the output path. It is built from the
                // current company code, user name and company name, with the role string "admin".
                var encrypt = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0);
                // ContentFolder is joined with no separator, so it must end in one. For example, a
                // ContentFolder ending in "Content\\" gives a folder ending in
                // "Content\\phantomjs\\".
                var folder = string.Format("{0}phantomjs\\", ContentFolder);

                string _args = string.Concat("generate_pdf.js \"", TormeToURLPDF, "FensaTix/StoreDailyReport?pdf=", pdf.ToString(), "&branchid=", BranchId, "&date=", Uri.EscapeDataString(date ?? ""), "\"", " \"", 
                    this.FensaTix, "Store Daily Report\\", MyHelper.CompanyName, "\\Store Daily Report-", MyHelper.CompanyName, "-", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"),
                    ".pdf\" ", encrypt, " \"", TormeToURLPDF.Split('/')[2], "\"");
                // This runs before the process starts. It receives a label naming this method, the
                // full argument string and "PhantomJSCheck".
                Utility.CheckFunctionIsStillUsing("FensaTix-manualSendStoreDailyReportEmail", _args, "PhantomJSCheck");
                // The executable phantomjsgenerate is started from that folder. The working
                // directory is the same folder, so the relative script name generate_pdf.js in the
                // arguments resolves there.
                var startInfo = new ProcessStartInfo(folder + "phantomjsgenerate");
                startInfo.Arguments = _args;
                startInfo.CreateNoWindow = true;
                // With UseShellExecute false the executable starts directly, and with
                // CreateNoWindow no console window is opened on the server.
                startInfo.UseShellExecute = false;
                startInfo.WorkingDirectory = folder;
                var process = Process.Start(startInfo);
                // This blocks until the generator exits, so the PDF is complete before the
                // existence check. The exit code is never read, so the file's presence is the only
                // sign that generation worked.
                process.WaitForExit();

                // This must match the output path written into _args exactly, or File.Exists below
                // will not find the generated PDF.
                tempPath = this.FensaTix + "Store Daily Report\\" + MyHelper.CompanyName + "\\Store Daily Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            }
            else
            {
                // In this branch no generator runs and no token is built. The path that
                // CreateTelerikReportForDownload returns for telerikData is used as it is.
                tempPath = CreateTelerikReportForDownload(telerikData);
            }

            //Send the email
            try
            {
                // If the file is missing, nothing is sent and no exception occurs, so the method
                // still reaches the recurring step and returns true. False comes only from an
                // exception inside this try.
                if (System.IO.File.Exists(tempPath))
                {
                    // These lookups sit inside the try. A null company or setting makes the member
                    // access throw, and the catch turns that into false.
                    long companyID = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode).ID;
                    // The setting is filtered by the company ID fetched just before, so the
                    // company lookup must come first.
                    CompanySetting companySetting = companySettingService.GetCompanySetting(w => w.CompanyId == companyID);

                    MailServerViewModel message = new MailServerViewModel();
                    // SSL always comes from the company setting, even when the other SMTP values
                    // come from the controller's fields.
                    message.SMTPUseSSL = companySetting.SMTPUseSSL;
                    // With SMTPUse off, the controller's MailAddress, MailPassword, MailPort and
                    // MailServer are used. The address serves as both sender and user name, and
                    // authentication is forced on. With SMTPUse on, every value is copied from the
                    // company setting.
                    if (!companySetting.SMTPUse)
                    {
                        message.SMTPFrom = this.MailAddress;
                        message.SMTPUsername = this.MailAddress;
                        message.SMTPPassword = this.MailPassword;
                        message.SMTPRequiredAuthentication = true;
                        // Convert.ToInt16 limits the port to -32768..32767. Ports such as 25, 465
                        // or 587 fit, while a larger value throws OverflowException and the catch
                        // returns false.
                        message.SMTPPort = Convert.ToInt16(this.MailPort);
                        message.SMTPServer = this.MailServer;
                    }
                    else
                    {
                        message.SMTPFrom = companySetting.SMTPFrom; //email sender
                        message.SMTPUsername = companySetting.SMTPUsername;
                        message.SMTPPassword = companySetting.SMTPPassword;
                        message.SMTPRequiredAuthentication = companySetting.SMTPRequiredAuthentication;
                        message.SMTPPort = companySetting.SMTPPort;
                        message.SMTPServer = companySetting.SMTPServer;
                    }

                    // The mail has exactly one recipient and one attachment, the generated PDF.
                    MailViewModel mail = new MailViewModel();
                    List<string> tempToList = new List<string>();
                    tempToList.Add(recipient);
                    mail.To = tempToList;
                    List<string> tempArrachmentsList = new List<string>();
                    tempArrachmentsList.Add(tempPath);
                    mail.Attachments = tempArrachmentsList;

                    mail.Subject = subject; //eg: "Hi";
                    // A null or empty body leaves mail.Body at whatever MailViewModel sets by
                    // default.
                    if (body != null && body != "")
                        mail.Body = body;

                    // Any exception raised while sending is caught below and reported only as
                    // false.
                    emailHelperService.SendEmail(message, mail);
                }
            }
            catch
            {
                // The bare catch discards the exception details, and the recurring record is not
                // written on this path.
                return false;
            }

            //insert into database 
            if (recurring)
            {
                // This block runs after the try, so its lookups and the save are not caught. An
                // exception here reaches the caller instead of becoming false.
                long userID = userService.GetUser(MyHelper.UserName).ID;
                long tempId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                // The branch must match both the company and BranchId. A null result makes
                // tempBranch.ID below throw.
                FFBranch tempBranch = ffBranchService.GetBranch(w => w.CompanyId == tempId && w.ID == BranchId);
                // (int)userID runs in the default unchecked context. A user ID above 2147483647
                // would be stored as only its low 32 bits.
                FFEmailReport m = new FFEmailReport
                {
                    ReportId = 10,//Store Daily Report
                    CreatedDateTime = DateTime.Now,
                    CompanyCode = MyHelper.CompanyCode,
                    BranchId = tempBranch.ID,
                    UserId = (int)userID,
                    Email = recipient,
                    BranchName = tempBranch.BranchName
                };
                // Create stages the row and Save persists it. The row is written whenever the try
                // ended without an exception, even if no file was found and no mail was sent.
                this.ffEmailReportService.CreateFFEmailReport(m);
                this.ffEmailReportService.SaveFFEmailReport();  //Save it to Database
            }

            // True means the send step raised no exception, not that an email actually went out.
            return true;
        }

        /// <summary>
        /// This method always uses the external generator and has no recurring parameter, so it
        /// never writes an FFEmailReport row. branchId is a number in the page URL and needs no
        /// escaping.
        /// </summary>
        public bool manualSendEffectivnessReportEmail(string recipient, string subject, string body, long branchId)
        {
            //New Method for Manual Send
            var encrypt = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0);
            var folder = string.Format("{0}phantomjs\\", ContentFolder);

            // MenuId=1 and indexlist=position8 are fixed query values. Unlike the store reports,
            // no pdf flag or date is passed to the page.
            string _args = string.Concat("generate_pdf.js \"", TormeToURLPDF, "FensaTix/EffectivenessReport?MenuId=1&indexlist=position8&BranchId=", branchId, "\" \"",
                this.FensaTix, "Effectiveness Report\\", MyHelper.CompanyName, "\\Effectiveness Report-", MyHelper.CompanyName, "-", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"),
                ".pdf\" ", encrypt, " \"", TormeToURLPDF.Split('/')[2], "\"");
            Utility.CheckFunctionIsStillUsing("FensaTix-manualSendEffectivnessReportEmail", _args, "PhantomJSCheck");
            var startInfo = new ProcessStartInfo(folder + "phantomjsgenerate");
            startInfo.Arguments = _args;
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;
            startInfo.WorkingDirectory = folder;
            var process = Process.Start(startInfo);
            // The wait is the same as in the other methods. If the file is missing afterwards,
            // nothing is sent and the method still returns true.
            process.WaitForExit();

            //Send the email
            try
            {
                // Effectiveness Report
                string filePath = this.FensaTix + "Effectiveness Report\\" + MyHelper.CompanyName + "\\Effectiveness Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";

                // filePath repeats the output path built into _args and must stay identical to it.
                if (System.IO.File.Exists(filePath))
                {
                    long companyID = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode).ID;
                    CompanySetting companySetting = companySettingService.GetCompanySetting(w => w.CompanyId == companyID);

                    MailServerViewModel message = new MailServerViewModel();
                    message.SMTPUseSSL = companySetting.SMTPUseSSL;
                    if (!companySetting.SMTPUse)
                    {
                        message.SMTPFrom = this.MailAddress;
                        message.SMTPUsername = this.MailAddress;
                        message.SMTPPassword = this.MailPassword;
                        message.SMTPRequiredAuthentication = true;
                        message.SMTPPort = Convert.ToInt16(this.MailPort);
                        message.SMTPServer = this.MailServer;
                    }
                    else
                    {
                        message.SMTPFrom = companySetting.SMTPFrom; //email sender
                        message.SMTPUsername = companySetting.SMTPUsername;
                        message.SMTPPassword = companySetting.SMTPPassword;
                        message.SMTPRequiredAuthentication = companySetting.SMTPRequiredAuthentication;
                        message.SMTPPort = companySetting.SMTPPort;
                        message.SMTPServer = companySetting.SMTPServer;
                    }
                    MailViewModel mail = new MailViewModel();
                    List<string> tempToList = new List<string>();
                    tempToList.Add(recipient);
                    mail.To = tempToList;
                    List<string> tempAttachmentsList = new List<string>();
                    tempAttachmentsList.Add(filePath);
                    mail.Attachments = tempAttachmentsList;

                    mail.Subject = subject; //eg: "Hi";
                    if (body != null && body != "")
                        mail.Body = body;

                    emailHelperService.SendEmail(message, mail);
                }
            }
            catch
            {
                return false;
            }

            // Reached both when the mail was handed off and when the PDF file was absent.
            return true;
        }

        /// <summary>
        /// Renders the fixed Statistics page with MenuId=0 and indexlist=position0, and takes no
        /// branch or date input.
        /// </summary>
        public bool manualSendDashboardReportEmail(string recipient, string subject, string body, bool recurring)
        {
            //New Method for Manual Send
            var encrypt = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0);
            var folder = string.Format("{0}phantomjs\\", ContentFolder);

            // The page URL has no user-supplied values, so nothing in it is escaped.
            string _args = string.Concat("generate_pdf.js \"", TormeToURLPDF, "FensaTix/Statistics?MenuId=0&indexlist=position0\" \"",
                this.FensaTix, "Dashboard Report\\", MyHelper.CompanyName, "\\Dashboard Report-", MyHelper.CompanyName, "-", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"),
                ".pdf\" ", encrypt, " \"", TormeToURLPDF.Split('/')[2], "\"");
            Utility.CheckFunctionIsStillUsing("FensaTix-manualSendDashboardReportEmail", _args, "PhantomJSCheck");
            var startInfo = new ProcessStartInfo(folder + "phantomjsgenerate");
            startInfo.Arguments = _args;
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;
            startInfo.WorkingDirectory = folder;
            var process = Process.Start(startInfo);
            process.WaitForExit();

            //Send the email
            try
            {
                // Dashboard Report
                string filePath = this.FensaTix + "Dashboard Report\\" + MyHelper.CompanyName + "\\Dashboard Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";

                if (System.IO.File.Exists(filePath))
                {
                    long companyID = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode).ID;
                    CompanySetting companySetting = companySettingService.GetCompanySetting(w => w.CompanyId == companyID);

                    MailServerViewModel message = new MailServerViewModel();
                    message.SMTPUseSSL = companySetting.SMTPUseSSL;
                    if (!companySetting.SMTPUse)
                    {
                        message.SMTPFrom = this.MailAddress;
                        message.SMTPUsername = this.MailAddress;
                        message.SMTPPassword = this.MailPassword;
                        message.SMTPRequiredAuthentication = true;
                        message.SMTPPort = Convert.ToInt16(this.MailPort);
                        message.SMTPServer = this.MailServer;
                    }
                    else
                    {
                        message.SMTPFrom = companySetting.SMTPFrom; //email sender
                        message.SMTPUsername = companySetting.SMTPUsername;
                        message.SMTPPassword = companySetting.SMTPPassword;
                        message.SMTPRequiredAuthentication = companySetting.SMTPRequiredAuthentication;
                        message.SMTPPort = companySetting.SMTPPort;
                        message.SMTPServer = companySetting.SMTPServer;
                    }
                    MailViewModel mail = new MailViewModel();
                    List<string> tempToList = new List<string>();
                    tempToList.Add(recipient);
                    mail.To = tempToList;
                    List<string> tempAttachmentsList = new List<string>();
                    tempAttachmentsList.Add(filePath);
                    mail.Attachments = tempAttachmentsList;

                    mail.Subject = subject; //eg: "Hi";
                    if (body != null && body != "")
                        mail.Body = body;

                    emailHelperService.SendEmail(message, mail);
                }
            }
            catch
            {
                return false;
            }

            //insert into database 
            if (recurring)
            {
                long userID = userService.GetUser(MyHelper.UserName).ID;
                long tempId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                // The filter names only the company, so the stored branch is whichever one
                // GetBranch returns for that company, not a branch chosen for this report.
                FFBranch tempBranch = ffBranchService.GetBranch(w => w.CompanyId == tempId);
                FFEmailReport m = new FFEmailReport
                {
                    ReportId = 7,//Dashboard Report
                    CreatedDateTime = DateTime.Now,
                    CompanyCode = MyHelper.CompanyCode,
                    BranchId = tempBranch.ID,
                    UserId = (int)userID,
                    Email = recipient,
                    BranchName = tempBranch.BranchName
                };
                this.ffEmailReportService.CreateFFEmailReport(m);
                this.ffEmailReportService.SaveFFEmailReport();  //Save it to Database
            }

            return true;
        }

        /// <summary>
        /// start, end, the company code and selectedRegionID all go into the page URL. The ""
        /// default for selectedRegionID keeps EscapeDataString from seeing null when the caller
        /// omits it.
        /// </summary>
        public bool manualSendCompanySalesConversionReportEmail(string recipient, string subject, string body, bool recurring, string start, string end, bool pdf, string selectedRegionID = "")
        {
            //New Method for Manual Send
            var encrypt = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0);
            var folder = string.Format("{0}phantomjs\\", ContentFolder);

            // Every query value is escaped. start and end get ?? "", but MyHelper.CompanyCode and
            // selectedRegionID are passed directly, so a null in either throws
            // ArgumentNullException before the generator starts.
            string _args = string.Concat("generate_pdf.js \"", TormeToURLPDF, "FensaTix/CompanyWideSalesConversionReport?start=", Uri.EscapeDataString(start ?? ""), "&end=", Uri.EscapeDataString(end ?? ""), 
                "&pdf=", pdf.ToString(), "&pdfCompanyCode=", Uri.EscapeDataString(MyHelper.CompanyCode), "&selectedRegionID=", Uri.EscapeDataString(selectedRegionID), "\" \"",
                this.FensaTix, "Company Sales Conversion Report\\", MyHelper.CompanyName, "\\Company Sales Conversion Report-", MyHelper.CompanyName, "-", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"),
                ".pdf\" ", encrypt, " \"", TormeToURLPDF.Split('/')[2], "\"");
            Utility.CheckFunctionIsStillUsing("FensaTix-manualSendCompanySalesConversionReportEmail", _args, "PhantomJSCheck");
            var startInfo = new ProcessStartInfo(folder + "phantomjsgenerate");
            startInfo.Arguments = _args;
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;
            startInfo.WorkingDirectory = folder;
            var process = Process.Start(startInfo);
            process.WaitForExit();

            //Send the email
            try
            {
                // Company Sales Conversion Report
                string filePath = this.FensaTix + "Company Sales Conversion Report\\" + MyHelper.CompanyName + "\\Company Sales Conversion Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";

                if (System.IO.File.Exists(filePath))
                {
                    long companyID = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode).ID;
                    CompanySetting companySetting = companySettingService.GetCompanySetting(w => w.CompanyId == companyID);

                    MailServerViewModel message = new MailServerViewModel();
                    message.SMTPUseSSL = companySetting.SMTPUseSSL;
                    if (!companySetting.SMTPUse)
                    {
                        message.SMTPFrom = this.MailAddress;
                        message.SMTPUsername = this.MailAddress;
                        message.SMTPPassword = this.MailPassword;
                        message.SMTPRequiredAuthentication = true;
                        message.SMTPPort = Convert.ToInt16(this.MailPort);
                        message.SMTPServer = this.MailServer;
                    }
                    else
                    {
                        message.SMTPFrom = companySetting.SMTPFrom; //email sender
                        message.SMTPUsername = companySetting.SMTPUsername;
                        message.SMTPPassword = companySetting.SMTPPassword;
                        message.SMTPRequiredAuthentication = companySetting.SMTPRequiredAuthentication;
                        message.SMTPPort = companySetting.SMTPPort;
                        message.SMTPServer = companySetting.SMTPServer;
                    }
                    MailViewModel mail = new MailViewModel();
                    List<string> tempToList = new List<string>();
                    tempToList.Add(recipient);
                    mail.To = tempToList;
                    List<string> tempAttachmentsList = new List<string>();
                    tempAttachmentsList.Add(filePath);
                    mail.Attachments = tempAttachmentsList;

                    mail.Subject = subject; //eg: "Hi";
                    if (body != null && body != "")
                        mail.Body = body;

                    emailHelperService.SendEmail(message, mail);
                }
            }
            catch
            {
                return false;
            }

            //insert into database 
            if (recurring)
            {
                long userID = userService.GetUser(MyHelper.UserName).ID;
                long tempId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                // As in the dashboard method, the branch is matched on the company alone.
                FFBranch tempBranch = ffBranchService.GetBranch(w => w.CompanyId == tempId);
                FFEmailReport m = new FFEmailReport
                {
                    ReportId = 4,//Company Sales Conversion Report
                    CreatedDateTime = DateTime.Now,
                    CompanyCode = MyHelper.CompanyCode,
                    BranchId = tempBranch.ID,
                    UserId = (int)userID,
                    Email = recipient,
                    BranchName = tempBranch.BranchName
                };
                this.ffEmailReportService.CreateFFEmailReport(m);
                this.ffEmailReportService.SaveFFEmailReport();  //Save it to Database
            }

            return true;
        }

        /// <summary>
        /// BranchId is an int here, unlike the long in the store daily method. It feeds both the
        /// page URL and the branch lookup for the recurring record.
        /// </summary>
        public bool manualSendSalesConversionReportEmail(string recipient, string subject, string body, bool recurring, int BranchId, string start, string end, bool pdf, string date = "", Boolean isTelerik = false, string telerikData = "")
        {
            // The path is set either by the generator branch or by the Telerik branch, the same as
            // in the store daily method.
            string tempPath = "";
            if (!isTelerik)
            {
                var encrypt = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0);
                var folder = string.Format("{0}phantomjs\\", ContentFolder);

                // The query key is BranchId here, while the store daily URL uses branchid. start
                // and end are escaped, with ?? "" guarding against null.
                string _args = string.Concat("generate_pdf.js \"", TormeToURLPDF, "FensaTix/StoreSalesConversionReport?pdf=", pdf.ToString(), "&BranchId=", BranchId, "&start=", Uri.EscapeDataString(start ?? ""), "&end=", Uri.EscapeDataString(end ?? ""), "\" \"", 
                    this.FensaTix, "Store Sales Conversion Report\\", MyHelper.CompanyName, "\\Store Sales Conversion Report-", MyHelper.CompanyName, "-", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"),
                    ".pdf\" ", encrypt, " \"", TormeToURLPDF.Split('/')[2], "\"");
                Utility.CheckFunctionIsStillUsing("FensaTix-manualSendSalesConversionReportEmail", _args, "PhantomJSCheck");
                var startInfo = new ProcessStartInfo(folder + "phantomjsgenerate");
                startInfo.Arguments = _args;
                startInfo.CreateNoWindow = true;
                startInfo.UseShellExecute = false;
                startInfo.WorkingDirectory = folder;
                var process = Process.Start(startInfo);
                process.WaitForExit();

                // This path must change whenever the output path in _args above changes, or the
                // existence check will miss the file.
                tempPath = this.FensaTix + "Store Sales Conversion Report\\" + MyHelper.CompanyName + "\\Store Sales Conversion Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            }
            else
            {
                // As in the store daily method, telerikData alone decides which file is attached.
                tempPath = CreateTelerikReportForDownload(telerikData);
            }

            //Send the email
            try
            {
                if (System.IO.File.Exists(tempPath))
                {
                    long companyID = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode).ID;
                    CompanySetting companySetting = companySettingService.GetCompanySetting(w => w.CompanyId == companyID);

                    MailServerViewModel message = new MailServerViewModel();
                    message.SMTPUseSSL = companySetting.SMTPUseSSL;
                    if (!companySetting.SMTPUse)
                    {
                        message.SMTPFrom = this.MailAddress;
                        message.SMTPUsername = this.MailAddress;
                        message.SMTPPassword = this.MailPassword;
                        message.SMTPRequiredAuthentication = true;
                        message.SMTPPort = Convert.ToInt16(this.MailPort);
                        message.SMTPServer = this.MailServer;
                    }
                    else
                    {
                        message.SMTPFrom = companySetting.SMTPFrom; //email sender
                        message.SMTPUsername = companySetting.SMTPUsername;
                        message.SMTPPassword = companySetting.SMTPPassword;
                        message.SMTPRequiredAuthentication = companySetting.SMTPRequiredAuthentication;
                        message.SMTPPort = companySetting.SMTPPort;
                        message.SMTPServer = companySetting.SMTPServer;
                    }

                    MailViewModel mail = new MailViewModel();
                    List<string> tempToList = new List<string>();
                    tempToList.Add(recipient);
                    mail.To = tempToList;
                    List<string> tempAttachmentsList = new List<string>();
                    tempAttachmentsList.Add(tempPath);
                    mail.Attachments = tempAttachmentsList;

                    mail.Subject = subject; //eg: "Hi";
                    if (body != null && body != "")
                        mail.Body = body;

                    emailHelperService.SendEmail(message, mail);
                }
            }
            catch
            {
                return false;
            }

            //insert into database 
            if (recurring)
            {
                long userID = userService.GetUser(MyHelper.UserName).ID;
                long tempId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                // A null branch for this company and BranchId makes tempBranch.ID below throw, and
                // that exception reaches the caller.
                FFBranch tempBranch = ffBranchService.GetBranch(w => w.CompanyId == tempId && w.ID == BranchId);
                FFEmailReport m = new FFEmailReport
                {
                    ReportId = 12,//Store Sales Conversion Report
                    CreatedDateTime = DateTime.Now,
                    CompanyCode = MyHelper.CompanyCode,
                    BranchId = tempBranch.ID,
                    UserId = (int)userID,
                    Email = recipient,
                    BranchName = tempBranch.BranchName
                };
                this.ffEmailReportService.CreateFFEmailReport(m);
                this.ffEmailReportService.SaveFFEmailReport();  //Save it to Database
            }

            // True means the send step raised no exception and, when recurring is set, the record
            // was saved.
            return true;
        }
    }
}
