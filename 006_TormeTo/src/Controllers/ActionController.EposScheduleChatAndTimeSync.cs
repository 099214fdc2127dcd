/*
 * Imports hourly EPOS sales data from CSV files under FensaTix and stores it, and serves chat,
 * patch and camera time endpoints. Each import walks its folder recursively, renames a file to
 * "-processing", parses its rows into FFEPosTransactionData, deletes stored rows that match a new
 * row's timestamp, branch code and branch id, bulk-inserts the new rows, then renames the file to
 * "-complete". The chat endpoints hand their view models to ffChatService.
 * GetLatestPatchByBranchId filters upload tasks by the branch's version, and TimeSync returns a
 * camera's local time as text.
 */
namespace TormeTo.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Web;
    using System.Web.Http;
    using System.Web.Routing;
    using Ionic.Zip;
    using Newtonsoft.Json;
    using TormeTo.Helper;
    using TormeTo.Models;
    using TormeTo.Services.CompositeService;
    using TormeTo.Services.SingularService;
    using TormeTo.ViewModel;

    public partial class ActionController : ApiController
    {
        /// <summary>
        /// Reads the NorvaLix CSVs, a headerless format with fixed columns: record type, store
        /// code, date-time and an amount. A "01" row opens a record and holds sales; a following
        /// "02" row supplies its transaction count.
        /// </summary>
        [HttpGet]
        [ActionName("ScheduleEposTransactionforNorvaLix")]
        public HttpResponseMessage ScheduleEposTransactionforNorvaLix()
        {
            string[] filepaths = Directory.GetFiles(this.FensaTix + "NorvaLixCSV\\", "*", SearchOption.AllDirectories);
            foreach (string path in filepaths)
            {
                // The folder prefix comes first in the path, so a match at index 0 cannot occur
                // and "> 0" catches any marked name. A file left as "-processing" by an aborted
                // run is therefore skipped on later runs.
                if (path.IndexOf("-complete") > 0 || path.IndexOf("-processing") > 0)
                      continue;

                // File.Move throws if the target exists, so a leftover "-processing" copy is
                // removed first.
                if (File.Exists(path + "-processing"))
                {
                    File.Delete(path + "-processing");
                }

                File.Move(path, path + "-processing");
                StreamReader reader = new StreamReader(File.OpenRead(path + "-processing"));
                List<FFEPosTransactionDataViewModel> listposdatasviewmodel = new List<FFEPosTransactionDataViewModel>();
                List<FFEPosTransactionData> listposdata = new List<FFEPosTransactionData>();
                // Sequence number of "01" records, used to attach each "02" count to the record
                // just before it.
                int temp = 0;
                int iRecordType = 0;
                int iStoreCode = 1;
                int iDateTime = 2;
                int iAverageAmount = 3;

                while (!reader.EndOfStream)
                {
                    var line = reader.ReadLine();
                    string[] values = line.Split(',');
                    long branchId = 0;
                    long timestamp = 0;
                    string branchCode = string.Empty;
                    int transactionCount = 0;
                    double salesAmount = 0;

                    // Every line, "02" rows included, must have a date-time in column 2 shaped
                    // "d/m/y h:..." with a space. A shorter line throws and aborts the whole run.
                    string[] dtIndex = values[iDateTime].Split(' ');
                    string[] datePart = dtIndex[0].Split('/');
                    string[] timePart = dtIndex[1].Split(':');
                    var year = datePart[2];
                    var month = datePart[1];
                    var day = datePart[0];
                    var foramttedDate = year + month + day;
                    // Rebuilds the date as yyyyMMdd so day-first input parses exactly. For
                    // example, "15/03/2021 14:37" gives 20210315.
                    var formatedDate = DateTime.ParseExact(foramttedDate, "yyyyMMdd", CultureInfo.InvariantCulture);
                    var hour = int.Parse(timePart[0]);
                    // Only the hour is kept and minutes are dropped, so "15/03/2021 14:37" becomes
                    // 2021-03-15 14:00:00 before conversion to a timestamp.
                    TimeSpan ts = TimeSpan.FromHours(hour);
                    var date = formatedDate + ts;
                    var ANdateTime = date.ToString("yyyy-MM-dd HH:mm:ss");
                    timestamp = Utility.ConvertToTimestamp(DateTime.Parse(ANdateTime, CultureInfo.CreateSpecificCulture("en-GB")));

                    if(values[iRecordType] == "01"){
                        // Any store code other than "MAG-0001" maps to the Chaumont branch, and
                        // "MAG-0001" maps to NorvaLix.
                        if(values[iStoreCode] != "MAG-0001")
                            branchCode = "Chaumont";
                            else branchCode = "NorvaLix";
                        // The branch is fetched from the service once per "01" line.
                        branchId = this.ffBranchService.GetBranch(branchCode).ID;
                        // iAverageAmount is fixed at 3, so column 3 is always parsed, here as the
                        // sales amount.
                        salesAmount = iAverageAmount > 0 ? double.Parse(values[iAverageAmount]) : 0;
                        FFEPosTransactionDataViewModel positionTransaction = new FFEPosTransactionDataViewModel
                        {
                            BranchCode = branchCode,
                            Timestamp = timestamp,
                            SalesAmount = salesAmount,
                            TransactionCount = transactionCount,
                            BranchId = branchId,
                            temp = temp
                        };
                        temp++;

                        listposdatasviewmodel.Add(positionTransaction);
                    }else if(values[iRecordType] == "02"){
                        // The same column 3 holds the transaction count on "02" rows.
                        transactionCount = iAverageAmount > 0 ? int.Parse(values[iAverageAmount]) : 0;
                        // Sets the count on the last "01" record added. A "02" before any "01"
                        // matches nothing (temp - 1 is -1), and several "02" rows in a row leave
                        // the last one's count.
                        foreach(var item in listposdatasviewmodel)
                            if(item.temp == temp - 1){
                                item.TransactionCount = transactionCount;
                            }
                    }

                }

                reader.Dispose();
                // Merges records by timestamp alone, so records for different branches in the same
                // hour are summed together and take branch fields from the first. The average is
                // truncated to two decimals: 1234.567 over 10 transactions gives 12345.67, then
                // 12345, then 123.45. A zero count gives 0.
                listposdatasviewmodel = listposdatasviewmodel.GroupBy(w => w.Timestamp).Select(s => new FFEPosTransactionDataViewModel
                {
                    SalesAmount = s.Sum(w => w.SalesAmount),
                    TransactionCount = s.Sum(w => w.TransactionCount),
                    AverageAmount = s.Sum(w => w.TransactionCount) > 0 ? (int)((s.Sum(w => w.SalesAmount) / s.Sum(w => w.TransactionCount)) * 100) / 100d : 0,
                    Timestamp = s.First().Timestamp,
                    BranchCode = s.First().BranchCode,
                    BranchId = s.First().BranchId
                }).ToList();

                listposdata = listposdatasviewmodel.Select(s => new FFEPosTransactionData
                {
                    SalesAmount = s.SalesAmount,
                    TransactionCount = s.TransactionCount,
                    AverageAmount = s.AverageAmount,
                    Timestamp = s.Timestamp,
                    BranchCode = s.BranchCode,
                    BranchId = s.BranchId
                }).ToList();

                int dupCount = 0;
                List<FFEPosTransactionData> data = new List<FFEPosTransactionData>();
                // DefaultIfEmpty makes both bounds 0 for an empty file instead of throwing.
                var minTime = listposdata.Select(m => m.Timestamp).DefaultIfEmpty().Min();
                var maxTime = listposdata.Select(m => m.Timestamp).DefaultIfEmpty().Max();

                // Stored rows are looked up only for the two fixed branches and within the file's
                // time span.
                var branches = this.ffBranchService.GetBranches(w => w.BranchCode == "NorvaLix" || w.BranchCode == "Chaumont");
                var branchList = branches.Select(s => s.ID).ToList();
                var list = this.ffEposTransactionDataService.GetMany(w => branchList.Contains(w.BranchId) && w.Timestamp >= minTime && w.Timestamp <= maxTime);

                // Anonymous types compare by value, so Intersect yields the timestamp, branch code
                // and branch id triples present both in the store and in the file.
                var dups = list.Select(s => new
                {
                    s.Timestamp,
                    s.BranchCode,
                    s.BranchId
                }).Intersect(listposdatasviewmodel.Select(ss => new
                {
                    ss.Timestamp,
                    ss.BranchCode,
                    ss.BranchId
                }));

                var dupTime = dups.Select(s => s.Timestamp).ToList();
                var dupBranchCode = dups.Select(s => s.BranchCode).ToList();
                var dupBranchId = dups.Select(s => s.BranchId).ToList();

                // The Contains lists only narrow the query, because they match each field
                // separately. With matches (t1,A) and (t2,B), a row (t1,B) would pass them. The
                // in-memory Where then keeps only exact triples.
                var dupTransactions = this.ffEposTransactionDataService.GetMany(w => dupTime.Contains(w.Timestamp) && dupBranchCode.Contains(w.BranchCode) && dupBranchId.Contains(w.BranchId)).ToList()
                    .Where(w => dups.Any(d => d.Timestamp == w.Timestamp && d.BranchCode == w.BranchCode && d.BranchId == w.BranchId)).ToList();

                // Deleting before inserting means a re-imported hour replaces the stored rows
                // instead of adding to them.
                this.ffEPosTransactionDataService.BulkDeleteTransactionData2(dupTransactions);
                this.ffEPosTransactionDataService.BulkInsertTransactionData2(listposdata);

                if (File.Exists(path + "-complete"))
                {
                    File.Delete(path + "-complete");
                }

                // The file is marked complete only after the insert, so a failure before this
                // point leaves it as "-processing".
                File.Move(path + "-processing", path + "-complete");
            }

            HttpResponseMessage response = this.Request.CreateResponse(HttpStatusCode.OK);
            return response;
        }

        /// <summary>
        /// Reads the Norvanor CSVs, whose first line is a header naming the columns. Each later row
        /// is mapped through the column positions found there, and the file then goes through the
        /// same replace-and-rename steps as the NorvaLix import.
        /// </summary>
        [HttpGet]
        [ActionName("ScheduleEposTransactionforNorvanor")]
        public HttpResponseMessage ScheduleEposTransactionforNorvanor()
        {
            string[] filepaths = Directory.GetFiles(this.FensaTix + "NorvanorCSV\\", "*", SearchOption.AllDirectories);
            foreach (string path in filepaths)
            {
                if (path.IndexOf("-complete") > 0 || path.IndexOf("-processing") > 0)
                      continue;

                if (File.Exists(path + "-processing"))
                {
                    File.Delete(path + "-processing");
                }

                File.Move(path, path + "-processing");
                StreamReader reader = new StreamReader(File.OpenRead(path + "-processing"));
                int row = 0;
                List<FFEPosTransactionData> posTransactionData = new List<FFEPosTransactionData>();

                // A value of -1 means the header did not name that column.
                int iStoreCode = -1;
                int iTotalTransactionQty = -1;
                int iDateTime = -1;
                int iAverageAmount = -1;
                int iTotalTransactionValue = -1;

                Dictionary<string, int> dicPosData = new Dictionary<string, int>();
                while (!reader.EndOfStream)
                {
                    var line = reader.ReadLine();
                    row++;
                    // Row 1 is always treated as the header. Data rows rely on the indices it set.
                    if (row != 1)
                    {
                        var values = line.Split(',');
                        var storecode = string.Empty;
                        long timestamp = 0;
                        double salesAmount = 0;
                        double averageAmount = 0;
                        int transactionCount = 0;
                        long branchId = 0;
                        // Without a StoreCode column every data row is skipped, so nothing is
                        // inserted but the file is still marked complete.
                        if (iStoreCode >= 0)
                        {
                            storecode = values[iStoreCode];
                            // The branch is looked up by store code for each row.
                            branchId = this.ffBranchService.GetBranch(storecode).ID;
                        }
                        else
                        {
                            continue;
                        }

                        // Without a DateTime column the timestamp stays 0, and the row is dropped
                        // below.
                        if (iDateTime >= 0)
                        {
                            timestamp = Utility.ConvertToTimestamp(DateTime.Parse(values[iDateTime], CultureInfo.CreateSpecificCulture("en-GB")));
                        }

                        // These tests are "> 0", so a column at position 0 counts as absent and
                        // yields 0.
                        transactionCount = iTotalTransactionQty > 0 ? int.Parse(values[iTotalTransactionQty]) : 0;
                        salesAmount = iTotalTransactionValue > 0 ? double.Parse(values[iTotalTransactionValue]) : 0;

                        // A supplied average is used as is. Otherwise it is sales over count,
                        // truncated to two decimals: 99.999 over 3 gives 33.333, then 3333, then
                        // 33.33.
                        if (iAverageAmount > 0)
                            averageAmount = double.Parse(values[iAverageAmount]);
                        else
                            averageAmount = transactionCount > 0 ? (int)(salesAmount / transactionCount * 100) / 100d : 0;

                        // Only rows with a parsed timestamp are stored.
                        if (timestamp > 0)
                        {
                            FFEPosTransactionData data = new FFEPosTransactionData
                            {
                                BranchCode = storecode,
                                Timestamp = timestamp,
                                SalesAmount = salesAmount,
                                TransactionCount = transactionCount,
                                AverageAmount = averageAmount,
                                BranchId = branchId
                            };

                            posTransactionData.Add(data);
                        }
                    }
                    else
                    {
                        var values = line.Split(',');
                        for (var val = 0; val < values.Length; val++)
                        {
                            // Header names must match exactly, case included. Unknown names are
                            // ignored, and a repeated name keeps its last position.
                            switch (values[val])
                            {
                                case "DateTime":
                                    iDateTime = val;
                                    break;
                                case "TotalTransactionQty":
                                    iTotalTransactionQty = val;
                                    break;
                                case "AverageAmount":
                                    iAverageAmount = val;
                                    break;
                                case "TotalTransactionValue":
                                    iTotalTransactionValue = val;
                                    break;
                                case "StoreCode":
                                    iStoreCode = val;
                                    break;
                            }
                        }
                    }
                }

                reader.Dispose();
                int dupCount = 0;
                List<FFEPosTransactionData> data2 = new List<FFEPosTransactionData>();


                var minTime = posTransactionData.Select(m => m.Timestamp).DefaultIfEmpty().Min();
                var maxTime = posTransactionData.Select(m => m.Timestamp).DefaultIfEmpty().Max();


                // Unlike the NorvaLix import, the stored rows searched are limited to the branches
                // that occur in the file.
                var branchList = posTransactionData.Select(s => s.BranchId).Distinct().ToList();
                var list = this.ffEposTransactionDataService.GetMany(w => branchList.Contains(w.BranchId) && w.Timestamp >= minTime && w.Timestamp <= maxTime);
                var dups = list.Select(s => new
                {
                    s.Timestamp,
                    s.BranchCode,
                    s.BranchId
                }).Intersect(posTransactionData.Select(ss => new
                {
                    ss.Timestamp,
                    ss.BranchCode,
                    ss.BranchId
                }));

                var dupTime = dups.Select(s => s.Timestamp).ToList();
                var dupBranchCode = dups.Select(s => s.BranchCode).ToList();
                var dupBranchId = dups.Select(s => s.BranchId).ToList();

                // The Contains lists only pre-filter, and the Where keeps exact timestamp, branch
                // code and branch id triples.
                var dupTransactions = this.ffEposTransactionDataService.GetMany(w => dupTime.Contains(w.Timestamp) && dupBranchCode.Contains(w.BranchCode) && dupBranchId.Contains(w.BranchId)).ToList()
                    .Where(w => dups.Any(d => d.Timestamp == w.Timestamp && d.BranchCode == w.BranchCode && d.BranchId == w.BranchId)).ToList();
                this.ffEPosTransactionDataService.BulkDeleteTransactionData2(dupTransactions);
                this.ffEPosTransactionDataService.BulkInsertTransactionData2(posTransactionData);

                if (File.Exists(path + "-complete"))
                {
                    File.Delete(path + "-complete");
                }

                File.Move(path + "-processing", path + "-complete");
            }

            HttpResponseMessage response = this.Request.CreateResponse(HttpStatusCode.OK);
            return response;
        }

        /// <summary>
        /// Passes the message to ffChatService and returns 200 with no body.
        /// </summary>
        [HttpPost]
        [ActionName("SendMessage")]
        public HttpResponseMessage SendMessage(FFChatMessageViewModel message)
        {
            this.ffChatService.SendMessage(message);
            return this.Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Returns the view model that the service hands back, serialized in the response body.
        /// </summary>
        [HttpPost]
        [ActionName("SendAdminMessage")]
        public HttpResponseMessage SendAdminMessage(FFChatMessageViewModel message)
        {
            var viewModel = this.ffChatService.SendAdminMessage(message);
            return this.Request.CreateResponse<FFChatMessageViewModel>(HttpStatusCode.OK, viewModel);
        }

        /// <summary>
        /// Passes the user to the chat service for create-or-update and returns 200.
        /// </summary>
        [HttpPost]
        [ActionName("CreateOrUpdateUser")]
        public HttpResponseMessage CreateOrUpdateUser(FFChatUserViewModel user)
        {
            this.ffChatService.CreateOrUpdateUser(user);
            return this.Request.CreateResponse(HttpStatusCode.OK);
        }
        [HttpPost]
        [ActionName("CreateOrUpdateAdmin")]
        public HttpResponseMessage CreateOrUpdateAdmin(FFChatUserViewModel user)
        {
            this.ffChatService.CreateOrUpdateAdmin(user);
            return this.Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Serializes a new, unfilled chat message to JSON and sends it through GCM.SendMessage to
        /// the fixed recipient string.
        /// </summary>
        [ActionName("Test")]
        public HttpResponseMessage Test()
        {
            string to = "YOUR_GCM_REGISTRATION_TOKEN";
            FFChatMessageViewModel message = new FFChatMessageViewModel();

            GCM.SendMessage(JsonConvert.SerializeObject(message), to);

            return this.Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Returns the company's "Updating" upload tasks whose version is newer than the branch's
        /// MagicMirrorVersion. For example, a task version of 1.234 rounds to 1.23, which passes
        /// against a branch at "1.2".
        /// </summary>
        [HttpGet]
        public HttpResponseMessage GetLatestPatchByBranchId(string companyCode, int branchId)
        {
            var branch = this.mmBranchService.GetBranchById(branchId);
            var uploadTasks = this.mmUploadTaskService.GetMMUploadTaskViewModelByCompanyCode(companyCode, "Updating");

            var resultTasks = new List<MMUploadTaskViewModel>();
            foreach (var task in uploadTasks)
            {
                // The rounded version is written back into the task, so the response carries the
                // rounded value.
                task.Version = Math.Round(task.Version, 2);
                // The branch version string is parsed with the current culture on each pass, and a
                // non-numeric value throws.
                if (task.Version > double.Parse(branch.MagicMirrorVersion))
                {
                    resultTasks.Add(task);
                }
            }

            HttpResponseMessage response = this.Request.CreateResponse(HttpStatusCode.OK, resultTasks);
            return response;
        }

        /// <summary>
        /// Returns the current local time as "yyyy-MM-dd HH:mm:ss" for the camera identified by the
        /// hash. An unknown camera, or an offset with no sign, yields an empty string with status
        /// 200.
        /// </summary>
        [HttpGet]
        [ActionName("TimeSync")]
        public HttpResponseMessage TimeSync(string hash)
        {
            // The hash is turned back into a camera serial, which is then used for the lookup.
            var serial = Utility.DecodeSerial(hash);
            var result = string.Empty;
            var camera = this.ffCameraService.GetCamera(c => c.Serial == serial);

            if (camera != null)
            {
                var cameraSetting = camera.CameraSetting;
                var offset = cameraSetting.Offset;

                try
                {
                    // A stored time zone wins over the offset and gives a daylight-aware time
                    // through the Olson-to-TimeZoneInfo mapping.
                    if (cameraSetting.TimeZone != null)
                    {
                        var timezoneOlson = cameraSetting.TimeZone;
                        var timezoneInfo = Utility.OlsonTimeZoneToTimeZoneInfo(timezoneOlson);
                        var timezoneWindows = timezoneInfo.StandardName;
                        result = TimeZoneInfo.ConvertTime(DateTime.UtcNow, timezoneInfo).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        // With neither a time zone nor an offset, "tmz+0" makes the result plain
                        // UTC.
                        if (offset == null)
                            offset = "tmz+0";

                        if (offset.Contains('+'))
                        {
                            // The text after '+' is read as hours, so fractions work: "tmz+5.5"
                            // adds 5.5 hours to UTC.
                            offset = offset.Split('+')[1];
                            var val = double.Parse(offset);
                            result = DateTime.UtcNow.AddHours(val).ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        else if (offset.Contains('-'))
                        {
                            // "tmz-3" splits into "tmz" and "3", and the hours become -3, so 12:00
                            // UTC gives 09:00.
                            offset = offset.Split('-')[1];
                            var val = double.Parse(offset) * -1;
                            result = DateTime.UtcNow.AddHours(val).ToString("yyyy-MM-dd HH:mm:ss");
                        }
                    }
                }
                catch (Exception)
                {
                    // If the time-zone path throws, this falls back to the offset. If the throw
                    // came from parsing the offset, offset has already been cut to the part after
                    // the sign. For example, "tmz+abc" becomes "abc", which has no sign and leaves
                    // the result empty. A throw in here is not caught.
                    if (offset == null)
                        offset = "tmz+0";

                    if (offset.Contains('+'))
                    {
                        var tmz = offset.Split('+')[1];
                        var val = double.Parse(tmz);
                        result = DateTime.UtcNow.AddHours(val).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else if (offset.Contains('-'))
                    {
                        var tmz = offset.Split('-')[1];
                        var val = double.Parse(tmz) * -1;
                        result = DateTime.UtcNow.AddHours(val).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                }
            }

            HttpResponseMessage response = this.Request.CreateResponse(HttpStatusCode.OK, result);
            return response;
        }
    }
}
