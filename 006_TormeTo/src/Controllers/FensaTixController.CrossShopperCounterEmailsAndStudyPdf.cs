/*
 * Emails a store cross shopper report or a counter daily report as a PDF attachment, and renders a
 * verification study to PDF. Both email methods follow one path. They obtain a PDF file, either by
 * running an external generator from the phantomjs content folder against a report URL or, for the
 * counter report, through a Telerik export. They then check that the file exists, choose SMTP
 * settings, send the mail and, for recurring requests, record an FFEmailReport row. GeneratePdf
 * writes an HTML page for the study, converts it to PDF, may forward it as an accuracy report and
 * publishes its URL through ViewBag. All three return true only when the expected PDF file is
 * found.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using System.Net.Http;
using System.Web.Http;
using System.Net.Http.Headers;
using System.IO;
using System.Drawing.Imaging;
using TormeTo.Helper;
using TormeTo.ViewModel;
using TormeTo.Models;
using ICSharpCode.SharpZipLib.Zip;
using TormeTo.Services.SingularService;
using System.Diagnostics;
using TormeTo.Services.CompositeService;
namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {

        /// <summary>
        /// Returns false when no PDF file is produced or when anything in the send step throws. The
        /// process launch and the recurring bookkeeping sit outside the try, so their exceptions
        /// reach the caller instead.
        /// </summary>
        public Boolean manualSendStoreCrossShopperReportEmail(string recipient, string subject, string body, Int64 BranchId, bool recurring, bool pdf, string date = "")
        {
            // The encrypted token carries the current company code, user name and company name and
            // is passed to the generator as its fourth argument.
            String param = Helper.Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0);

            //generate 'fix' pdf

            var filep = ContentFolder + "phantomjs\\";
            String command = "generate_pdf.js \"" + TormeToURLPDF + "FensaTix/StoreCrossShopperReport?pdf=" + pdf.ToString() + "&branchid=" + BranchId.ToString() + "&date=" + Uri.EscapeDataString(date ?? "") + "\" \"" + FensaTix + "Store Cross Shopper Report\\" + MyHelper.CompanyName + "\\Store Cross Shopper Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf\" " + param + " \"" + TormeToURLPDF.Split('/')[2] + "\"";
            Helper.Utility.CheckFunctionIsStillUsing("FensaTix-manualSendStoreCrossShopperReportEmail", command, "PhantomJSCheck");

            ProcessStartInfo processInfo = new ProcessStartInfo(filep + "phantomjsgenerate");
            processInfo.Arguments = command;
            processInfo.CreateNoWindow = true;
            // CreateNoWindow only takes effect with UseShellExecute off. The working directory
            // lets generate_pdf.js resolve relative to the phantomjs folder.
            processInfo.UseShellExecute = false;
            processInfo.WorkingDirectory = filep;

            Process p = Process.Start(processInfo);

            // Blocks the request with no timeout until the generator exits. Its exit code is never
            // read; success is judged below only by whether the output file exists.
            p.WaitForExit();

            String path;

            try
            {
                // The file name carries yesterday's date, e.g. "Store Cross Shopper Report-Acme-"
                // plus the yyyy-MM-dd of the previous day. This path must match the output
                // argument given to the generator.
                path = FensaTix + "Store Cross Shopper Report\\" + MyHelper.CompanyName + "\\Store Cross Shopper Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";

                if (System.IO.File.Exists(path))
                {

                    //send email
                    var companyID = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode).ID;
                    var companySetting = companySettingService.GetCompanySetting(w => w.CompanyId == companyID);
                    var mailModel = new MailServerViewModel();
                    mailModel.SMTPUseSSL = companySetting.SMTPUseSSL;

                    // When the company has not enabled its own SMTP, the application-wide mail
                    // fields are used with authentication forced on. Otherwise every server field
                    // comes from the company setting, including whether authentication is
                    // required. SSL always follows the company setting.
                    if (!companySetting.SMTPUse)
                    {
                        mailModel.SMTPFrom = MailAddress;
                        mailModel.SMTPUsername = MailAddress;
                        mailModel.SMTPPassword = MailPassword;
                        mailModel.SMTPRequiredAuthentication = true;
                        // A MailPort that is not a valid Int16 throws here and is caught below, so
                        // the method returns false.
                        mailModel.SMTPPort = Convert.ToInt16(MailPort);
                        mailModel.SMTPServer = MailServer;
                    }
                    else
                    {
                        mailModel.SMTPFrom = companySetting.SMTPFrom;
                        mailModel.SMTPUsername = companySetting.SMTPUsername;
                        mailModel.SMTPPassword = companySetting.SMTPPassword;
                        mailModel.SMTPRequiredAuthentication = companySetting.SMTPRequiredAuthentication;
                        mailModel.SMTPPort = companySetting.SMTPPort;
                        mailModel.SMTPServer = companySetting.SMTPServer;
                    }

                    var viewmodel = new MailViewModel();

                    viewmodel.To = new List<String>() { recipient };
                    viewmodel.Attachments = new List<String>() { path };

                    viewmodel.Subject = subject;
                    // A null or empty body is not assigned, so MailViewModel keeps whatever Body
                    // it defaults to.
                    if (body != null && body != "")
                        viewmodel.Body = body;


                    emailHelperService.SendEmail(mailModel, viewmodel);

                }
                else
                    return false;



            }
            catch
            {
                return false;
            }
            // Only reached after a successful send. It logs the recipient against the branch found
            // by both company id and BranchId, so the row keeps the branch name at that moment.
            if (recurring)
            {
                var tempId1 = userService.GetUser(MyHelper.UserName).ID;
                var tempId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                var branch = ffBranchService.GetBranch(w => w.CompanyId == tempId && w.ID == BranchId);

                //update email report table 
                var report = new FFEmailReport() { ReportId = 10, CreatedDateTime = DateTime.Now, CompanyCode = MyHelper.CompanyCode, BranchId = branch.ID, UserId = (Int32)tempId1, Email = recipient, BranchName = branch.BranchName };
                ffEmailReportService.CreateFFEmailReport(report);
                ffEmailReportService.SaveFFEmailReport();
            }

            return true;




        }
        /// <summary>
        /// Same flow as the store cross shopper email. When isTelerik is true, the pdf and date
        /// arguments are ignored and telerikData alone decides the attachment.
        /// </summary>
        public Boolean manualSendCounterDailyReportEmail(string recipient, string subject, string body, Int64 BranchId, bool recurring, bool pdf, string date = "", bool isTelerik = false, string telerikData = "")
        {

            String path = "";
            if (!isTelerik)
            {
                String param = Helper.Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0);

                //generate 'fix' pdf

                var filep = ContentFolder + "phantomjs\\";
                String command = "generate_pdf.js \"" + TormeToURLPDF + "FensaTix/CounterDailyReportViewer?pdf=" + pdf.ToString() + "&branchid=" + BranchId.ToString() + "&date=" + Uri.EscapeDataString(date ?? "") + "\" \"" + FensaTix + "Counter Daily Report\\" + MyHelper.CompanyName + "\\Counter Daily Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf\" " + param + " \"" + TormeToURLPDF.Split('/')[2] + "\"";
                Helper.Utility.CheckFunctionIsStillUsing("FensaTix-manualSendCounterDailyReportEmail", command, "PhantomJSCheck");

                ProcessStartInfo processInfo = new ProcessStartInfo(filep + "phantomjsgenerate");
                processInfo.Arguments = command;
                processInfo.CreateNoWindow = true;
                processInfo.UseShellExecute = false;
                processInfo.WorkingDirectory = filep;

                Process p = Process.Start(processInfo);


                p.WaitForExit();



                // Built after the generator exits, outside the try. It mirrors the output path in
                // the command so the existence check below looks at the generated file.
                path = FensaTix + "Counter Daily Report\\" + MyHelper.CompanyName + "\\Counter Daily Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            } else
            {
                // Whatever path CreateTelerikReportForDownload returns is attached as long as a
                // file exists there.
                path = CreateTelerikReportForDownload(telerikData);
            }

            try
            {

                if (System.IO.File.Exists(path))
                {

                    //send email
                    var companyID = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode).ID;
                    var companySetting = companySettingService.GetCompanySetting(w => w.CompanyId == companyID);
                    var mailModel = new MailServerViewModel();
                    mailModel.SMTPUseSSL = companySetting.SMTPUseSSL;

                    if (!companySetting.SMTPUse)
                    {
                        mailModel.SMTPFrom = MailAddress;
                        mailModel.SMTPUsername = MailAddress;
                        mailModel.SMTPPassword = MailPassword;
                        mailModel.SMTPRequiredAuthentication = true;
                        mailModel.SMTPPort = Convert.ToInt16(MailPort);
                        mailModel.SMTPServer = MailServer;
                    }
                    else
                    {
                        mailModel.SMTPFrom = companySetting.SMTPFrom;
                        mailModel.SMTPUsername = companySetting.SMTPUsername;
                        mailModel.SMTPPassword = companySetting.SMTPPassword;
                        mailModel.SMTPRequiredAuthentication = companySetting.SMTPRequiredAuthentication;
                        mailModel.SMTPPort = companySetting.SMTPPort;
                        mailModel.SMTPServer = companySetting.SMTPServer;
                    }

                    var viewmodel = new MailViewModel();

                    viewmodel.To = new List<String>() { recipient };
                    viewmodel.Attachments = new List<String>() { path };

                    viewmodel.Subject = subject;
                    if (body != null && body != "")
                        viewmodel.Body = body;


                    emailHelperService.SendEmail(mailModel, viewmodel);

                }
                else
                    return false;



            }
            catch
            {
                return false;
            }
            if (recurring)
            {
                // Writes the same ReportId as the store cross shopper method, so both report types
                // share that id in the email report table.
                var tempId1 = userService.GetUser(MyHelper.UserName).ID;
                var tempId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                var branch = ffBranchService.GetBranch(w => w.CompanyId == tempId && w.ID == BranchId);

                //update email report table 
                var report = new FFEmailReport() { ReportId = 10, CreatedDateTime = DateTime.Now, CompanyCode = MyHelper.CompanyCode, BranchId = branch.ID, UserId = (Int32)tempId1, Email = recipient, BranchName = branch.BranchName };
                ffEmailReportService.CreateFFEmailReport(report);
                ffEmailReportService.SaveFFEmailReport();
            }

            return true;




        }
        /// <summary>
        /// Sets ViewBag.date always, and ViewBag.Pdf only on success. sendReport must be 1 to
        /// forward the PDF as an accuracy report. Any failure inside the try is written to log.txt
        /// and yields false.
        /// </summary>
        public Boolean GeneratePdf(FFVerificationStudyReportViewModel model, Int32 sendReport = 0)
        {
            Boolean finalResult = false;
            var ts = DateTime.Now;
            String year = ts.Year.ToString();
            String hours = Helper.Utility.beautifyDateTime(ts.Hour);
            String minutes = Helper.Utility.beautifyDateTime(ts.Minute);
            String seconds = Helper.Utility.beautifyDateTime(ts.Second);
            String days = Helper.Utility.beautifyDateTime(ts.Day);
            String months = Helper.Utility.beautifyDateTime(ts.Month);

            var date = hours + "." + minutes + "." + seconds + "@" + days + "." + months + "." + year + "@" + model.ffcamera.Serial.Substring(8, model.ffcamera.Serial.Length - 8);


            ViewBag.date = date;


            try
            {

                String folder = FensaTix + MyHelper.CompanyName + "\\";
                // The directory is created first so the cleanup below can list it without failing
                // on a missing folder.
                Helper.Utility.CreateMultipleDirectoryIfNotExists(folder);
                String newUrl = folder + "VerificationStudyHTML" + date + ".html";

                // remove all pdfs/htmls in existing folder if is not empty and more than one days old
                if (!String.IsNullOrEmpty(MyHelper.CompanyName))
                {
                    System.IO.FileInfo[] files = (new System.IO.DirectoryInfo(FensaTix + MyHelper.CompanyName)).GetFiles("*.pdf");

                    // Age is measured by creation time in UTC. A file created 25 hours ago is
                    // deleted; one created 23 hours ago stays.
                    foreach (var file in files.Where(file => DateTime.UtcNow - file.CreationTimeUtc > TimeSpan.FromDays(1)))
                    {
                        file.Delete();
                    };

                    files = (new System.IO.DirectoryInfo(FensaTix + MyHelper.CompanyName)).GetFiles("*.html");


                    foreach (var file in files.Where(file => DateTime.UtcNow - file.CreationTimeUtc > TimeSpan.FromDays(1)))
                    {
                        file.Delete();
                    };
                }
                bool success = false;
                // The returned flag is not used for control flow. Only the existence of the HTML
                // file decides whether conversion runs.
                success = createPDFHTML(newUrl, model);

                // create PDF from HTML
                if (System.IO.File.Exists(newUrl))
                {
                    string newPDF = FensaTix + MyHelper.CompanyName + "\\VerificationStudy" + date + ".pdf";
                    // The branch name is passed to the converter. As above, the outcome is judged
                    // by whether newPDF exists, not by the returned flag.
                    success = Helper.Utility.createPDF(newUrl, model.ffcamera.BranchName, newPDF, false);

                    if (System.IO.File.Exists(newPDF))
                    {
                        // send accuracy report
                        try
                        {
                            // A null server is treated as empty, and the match is a
                            // case-insensitive substring test on the camera's server.
                            if ((model.ffcamera.Server ?? "").ToLower().Contains("counterhost.example"))
                            {
                                // ReportSent of 0 means the study has not been reported yet, so a
                                // study is forwarded only while that flag is still zero.
                                if (sendReport == 1 && model.ffverificationstudyreport.ReportSent == 0)
                                {
                                    ffCompositeService.sendAccuracyReport(newPDF, model.ffcamera.ID);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Failures while sending the accuracy report are logged but do not
                            // stop the PDF from counting as generated.
                            Helper.Utility.log4netUniqueIdentifier(ex);
                        }

                        finalResult = true;
                        // A site-relative URL built from the same company name and stamp as the
                        // file written above.
                        ViewBag.Pdf = "/FensaTix/" + MyHelper.CompanyName + "/VerificationStudy" + date + ".pdf";
                    }
                }
            }
            catch (Exception ex)
            {
                // Appends the stack trace, the message and any inner message to log.txt in the
                // FensaTix folder; finalResult stays false.
                using (StreamWriter sw = System.IO.File.AppendText(FensaTix + "log.txt"))
                {
                    sw.Write(ex.StackTrace + "\r\n");
                    sw.Write(ex.Message + "\r\n");
                    sw.Write(ex.InnerException != null ? ex.InnerException.Message : "");
                }


                ex.Message.ToString();
            }
            return finalResult;
        }
    }
}
