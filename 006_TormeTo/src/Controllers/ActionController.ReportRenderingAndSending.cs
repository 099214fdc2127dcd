/*
 * Renders scheduled reports to PDF, either in-process with Telerik or by starting an external
 * phantomjsgenerate process, and records how each run ended. triggerSendReport picks
 * ScheduledEmail rows by send hour, by company code or by a single ID, drops those already handled
 * today, and passes the rest to sendEmailReport; that boolean becomes HTTP 200 or 500.
 * phantomJSReportGenerate adds started processes to a shared list, checkPhantomJSProcess polls
 * that list and marks each process as exited (1) or killed (0), and processCompletedEmails turns
 * those marks into log entries. reportGenerateFilePath decides where each PDF goes under FensaTix.
 */
using log4net;
using log4net.Repository.Hierarchy;
using Newtonsoft.Json.Linq;
using PushSharp.Core;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.DirectoryServices.ActiveDirectory;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading;
using System.Web.UI;

namespace TormeTo.Controllers
{
    public partial class ActionController : System.Web.Http.ApiController
    {
        /// <summary>
        /// Splits finished processes by status and writes one log entry per matching mail through
        /// logGenerateFunction. Processes with any other status produce no entry. Returns false if
        /// any mail matched a failed process or an exception occurred.
        /// </summary>
        public Boolean processCompletedEmails(List<processRunning> ret, List<ScheduledEmail> allMail, Stopwatch watch, DateTime? currentDate, bool test)
        {
            Boolean status = true;
            try
            {
                List<processRunning> completedSuccess = ret.Where(w => w.status == 1).ToList();
                List<processRunning> completedFail = ret.Where(w => w.status == 0).ToList();

                // A mail matches a process when mail.ID.ToString() equals its schedulerID, which
                // runPhantomJS sets the same way. Mails with no matching process are ignored.
                var completedSuccessMail = allMail.FindAll(f => completedSuccess.Select(s => s.schedulerID).Contains(f.ID.ToString()));
                var completedFailMail = allMail.FindAll(f => completedFail.Select(s => s.schedulerID).Contains(f.ID.ToString()));


                foreach (ScheduledEmail mail in completedSuccessMail)
                {
                    // Uses the first process entry for this mail, and its file path goes into the
                    // log.
                    processRunning data = ret.Find(x => x.schedulerID == mail.ID.ToString());
                    logGenerateFunction(mail,Enums.GenerateReportErrorMessage.Success,1,watch,data?.filePath,currentDate,test);
                }

                foreach (ScheduledEmail mail in completedFailMail)
                {
                    processRunning data = ret.Find(x => x.schedulerID == mail.ID.ToString());
                    logGenerateFunction(mail, Enums.GenerateReportErrorMessage.Fail, 0, watch, data?.filePath, currentDate, test);

                }
                // The log file name carries the UTC day, so all runs on one day append to the same
                // file.
                Utility.writeLogs("Generate Report ended on " + DateTime.UtcNow.ToString("dd-MM-yyyy") + ": \r\n", "generateReport" + DateTime.UtcNow.ToString("dd-MM-yyyy") + ".txt");

                // One failed mail makes the whole batch return false, even when the others
                // succeeded.
                if (completedFailMail != null && completedFailMail.Count > 0)
                {
                    status = false;
                }
            }
            catch (Exception ex)
            {

                ex.WriteExceptionLog(ret.Count(), allMail);
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Starts phantomjsgenerate from phantomjsPath, with no window and without the shell, and
        /// returns at once without waiting. The wrapper keeps the Process together with the
        /// schedule ID and the target path, so later polling and logging can tie the result back to
        /// its mail.
        /// </summary>
        public processRunning runPhantomJS(string cmd, ScheduledEmail se, string filePath = "")
        {
            ProcessStartInfo start = new ProcessStartInfo(phantomjsPath + "phantomjsgenerate");

            start.Arguments = cmd;
            start.CreateNoWindow = true;
            start.UseShellExecute = false;
            start.WorkingDirectory = phantomjsPath;

            Process process = Process.Start(start);

            ViewModel.processRunning prun = new ViewModel.processRunning();

            prun.Process = process;
            prun.schedulerID = se.ID.ToString();
            prun.filePath = filePath;
            return prun;

        }

        /// <summary>
        /// Builds the Telerik report named by p.TelerikModelName, fills its parameters from a
        /// query-style string, renders a PDF and writes it to reportPath, replacing any existing
        /// file. On failure it logs the error and returns null, or the render result if rendering
        /// succeeded but the write failed.
        /// </summary>
        public Telerik.Reporting.Processing.RenderingResult telerikReportGenerate(ScheduledEmail se, Pages p, string paramString, string reportPath)
        {
            Telerik.Reporting.Processing.RenderingResult result = null;

            try
            {
                DateTime Start = DateTime.Now;


                Telerik.Reporting.InstanceReportSource instanceReportSource = new Telerik.Reporting.InstanceReportSource();
                Telerik.Reporting.Processing.ReportProcessor reportProcessor = new Telerik.Reporting.Processing.ReportProcessor();

                string instanceReportSourceString = p.TelerikModelName;

                Telerik.Reporting.Report report = InstantiateTelerikReport(instanceReportSourceString);
                instanceReportSource.ReportDocument = report;

                // Example: "a=1&b=x[amp]y&c" gives a="1", b="x&y" and c="". "[amp]" is how a
                // literal ampersand survives the split on '&'. Text after a second '=' in one pair
                // is dropped.
                string[] split = paramString.Split('&');

                foreach (string s in split)
                {
                    string[] split1 = s.Split('=');
                    if (split1.Length > 1)
                        instanceReportSource.Parameters.Add(split1[0], split1[1].Replace("[amp]", "&"));
                    else
                        instanceReportSource.Parameters.Add(split1[0], "");

                }

                try
                {
                    result = reportProcessor.RenderReport("PDF", instanceReportSource, null);
                    using (FileStream fs = new FileStream(reportPath, FileMode.Create))
                    {
                        fs.Write(result.DocumentBytes, 0, result.DocumentBytes.Length);
                    }
                }
                catch (Exception c)
                {
                    // Passes the error to the outer catch, which logs it with the schedule, page,
                    // parameters and path.
                    throw c;
                }
            }
            catch (Exception ex)
            {
                Utility.WriteExceptionLog(ex, se, p, paramString, reportPath);
            }
            return result;

        }

        /// <summary>
        /// Type.GetType with a namespace-qualified name and no assembly name searches only the
        /// calling assembly and mscorlib. If the type is not found, CreateInstance throws, the
        /// error is logged, and the empty Report created above is returned, so the caller still
        /// gets a report object.
        /// </summary>
        public Telerik.Reporting.Report InstantiateTelerikReport(string telerikModelName)
        {
            var referencedReport = new Telerik.Reporting.Report();

            try
            {
                string fullReportName = "TormeTo." + telerikModelName;
                Type type = Type.GetType(fullReportName);
                referencedReport = (Telerik.Reporting.Report)Activator.CreateInstance(type);
            }
            catch (Exception ex)
            {
                ex.WriteExceptionLog(telerikModelName);
            }
            return referencedReport;
        }

        /// <summary>
        /// Produces FensaTix\Report\comName\reportName\reportName(bName)-yyyy-MM-dd.pdf and creates
        /// the folder if needed. An empty bName leaves out the parentheses. addHour shifts the date
        /// in the name, so a Date at 23:00 with addHour 2 names the file for the next day.
        /// </summary>
        public string reportGenerateFilePath(string comName, string bName, string reportName, DateTime Date, int addHour = 0)
        {

            DateTime Date2 = Date.AddHours(addHour);

            if (!string.IsNullOrEmpty(bName))
                bName = "(" + bName + ")";

            string filePath = FensaTix + @"Report\" + comName + @"\" + reportName;
            if (!Directory.Exists(filePath))
                Utility.CreateMultipleDirectoryIfNotExists(filePath);
            string reportPath = FensaTix + @"Report\" + comName + @"\" + reportName + @"\" + reportName + bName + "-" + Date2.ToString("yyyy-MM-dd") + ".pdf";

            return reportPath;
        }

        public List<processRunning> phantomJSReportGenerate(phantomJSReportVM data, Stopwatch watch)
        {
            DateTime Start = DateTime.UtcNow;

            string paramstring = data.p.ControllerName + "/" + data.p.ActionName;

            string cmd = "";


            cmd = "generate_pdf.js " + "\"" + (TormeToURLPDF + paramstring + data.paramString).Replace("\"", "%22") + "\"" + " " + "\"" + data.reportPath + "\"" + " " + data.token + " \"" + TormeToURLPDF.Split(new[] { '/' })[2] + "\"";

            // For this page the HTML is fetched first only to check that it works, since the
            // result is not used. If the fetch throws, the failure is logged and the list comes
            // back without a new process.
            if (data.p.pageID == 1615) // To Generate HTML Content Report
            {
                try
                {
                    string HTMLCode = getPage(data.se.CompanyCode, (1440));
                }
                catch (Exception ex)
                {
                    Utility.WriteExceptionLog(ex, "ParamString : " + data.paramString);
                    logGenerateFunction(data.se, Enums.GenerateReportErrorMessage.HTMLHCFail, 0, watch,data.reportPath);
                    return data.processes;
                }
            }





            // The new process is added to data.processes, so the caller's list and the returned
            // list are the same object.
            data.processes.Add(runPhantomJS(cmd, data.se, data.reportPath));



            return data.processes;
        }

        /// <summary>
        /// Blocks until no more than count processes are still marked -1, checking every 2 seconds.
        /// A count of 0 waits for all of them. Finished entries are removed from the caller's list
        /// in place and returned in toSave, and the rest are returned in processing.
        /// </summary>
        public processes checkPhantomJSProcess(List<processRunning> processes, int count)
        {
            List<processRunning> toSave = new List<processRunning>();
            processes processes1 = new processes();

            while (processes.Count > count)
            {
                foreach (ViewModel.processRunning w in processes)
                {
                    if (w.Process.HasExited)
                    {
                        w.status = 1;
                        toSave.Add(w);
                    }
                    else if ((DateTime.Now - w.Process.StartTime).Minutes > 5)
                    {
                        w.Process.Kill();
                        w.status = 0;
                        toSave.Add(w);
                    }
                }
                processes.RemoveAll(w => w.status != -1);
                if (processes.Count > count)
                    System.Threading.Thread.Sleep(2000);
            }

            processes1.toSave = toSave; processes1.processing = processes;
            return processes1;
        }

        [System.Web.Http.HttpGet]
        public HttpStatusCode triggerSendReport(int genID = 0, int hour = -1, string companyCode = null, bool overrideFreq = false, bool overrideTrialFreq = false, bool overrideStatus = false, DateTime? specificDate = null, bool test = false)
        {
            Boolean status = false;
            List<ScheduledEmail> mailList;
            try
            {
                // The default hour of -1 means the current UTC hour. The hour only matters in the
                // all-email mode.
                int sendHour = hour == -1 ? DateTime.UtcNow.Hour : hour;
                DateTime currentDate = DateTime.UtcNow.Date;

                mailList = new List<ScheduledEmail>();

                //Fill in mail list
                if (genID == 0 && VariableExtension.IsNullOrEmpty(companyCode))  // TO BE USE FOR ALL EMAIL NORMAL ROUTING
                {
                    // ReportID must be longer than two characters as a string, so small IDs are
                    // left out in both list modes.
                    mailList = scheduledEmailService.GetMany(w => w.Active != 0 && w.SendTime.Hour == sendHour && w.ReportID.ToString().Length > 2).ToList();
                }
                else if (VariableExtension.IsNotNullOrEmpty(companyCode))  // TO BE USE FOR COMPANY'S EMAIL MANUAL ROUTING
                {
                    mailList = scheduledEmailService.GetMany(w => w.Active != 0 && w.CompanyCode == companyCode && w.ReportID.ToString().Length > 2).ToList();
                }
                else  // TO BE USE FOR 1 EMAIL MANUAL ROUTING
                {


                    mailList = new List<ScheduledEmail>() { scheduledEmailService.GetScheduledEmail(genID) };// manualEmail
                }

                //Check whether the email needs to be triggered today
                if (mailList != null && mailList.Count > 0)
                {
                    // Keeps active mails that have no send log for today (UTC). If a mail has 1 to
                    // 3 logs today, it is resent only when the newest one has sendStatus 0 or
                    // overrideStatus is set. With 4 or more, only overrideTrialFreq lets it
                    // through. Example: three logs today, newest with status 1, means it is
                    // skipped.
                    mailList = mailList != null ? mailList.Where(w =>
                    {
                        Boolean check = w.Active != 0;
                        if (check)
                        {
                            if (w.SendEmailLogs != null && w.SendEmailLogs.Count > 0)
                            {
                                var list = w.SendEmailLogs.ToList();
                                if (list != null && list.Count > 0)
                                {
                                    var temp = list?.Where(ww => ww.sendStatusDateTime.Date == currentDate)?.ToList()?.OrderByDescending(o => o.sendStatusDateTime);
                                    list = temp != null ? temp.ToList() : null;
                                    if (list != null && list.Count > 0)
                                    {
                                        if (list.Count < 4) // for email retries 
                                            check = overrideStatus || list.FirstOrDefault().sendStatus == 0; // for check send status to generate
                                        else
                                            check = overrideTrialFreq;
                                    }
                                }
                            }
                        }
                        return check;
                    }).ToList() : null;
                }


                if (mailList != null && mailList.Count > 0)
                {
                    status = sendEmailReport(mailList, overrideFreq, specificDate, test);
                }
                else
                {
                    // Nothing to send counts as success and returns 200.
                    status = true;
                }
            }
            catch (Exception ex)
            {
                // An exception leaves status false, so the response becomes 500.
                Utility.WriteExceptionLog(ex, "genID = " + genID + ", hour=" + hour);
            }

            HttpStatusCode objResult;
            if (status == true)
            {
                objResult = HttpStatusCode.OK;
            }
            else
            {
                objResult = HttpStatusCode.InternalServerError;
            }

            return objResult;
        }
    }
}
