/*
 * Builds hourly or daily sales totals for branches or companies, and runs a Python script over a
 * branch's recent occupancy history to get an occupancy figure. The sales methods fetch summary
 * report rows, group them by entity ID and timestamp, and sum the transaction counts, sales
 * amounts and ValueIn. The occupancy method keeps a per-branch data.json under
 * InputOccupancyFiles. It seeds the file from the last three hours of stored data through GetData,
 * or appends the new reading. It then runs realtime_count.py and reads its results from a
 * per-branch folder under OutputOccupancyFiles.
 */
using TormeTo.Services.MongoService;
using TormeTo.ViewModel.DataManagerVM;
using TormeTo.Databases;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.Specificservice;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using TormeTo.ViewModel.ProcessManager;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;


namespace TormeTo.Services.SpecificService
{
    public partial class DataManagerService : IDataManagerService
    {
        /// <summary>
        /// Returns one SaleDataVM per entity and hour, or an empty list when DataLevel is neither
        /// Branch nor Company.
        /// </summary>
        private List<SaleDataVM> GetHourlySalesData(DataRetrieverTypeVM dataToObtain)
        {
            var startDateTime = dataToObtain.StartDateTime;
            var endDateTime = dataToObtain.EndDateTime;
            var ids = dataToObtain.IDs;

            IEnumerable<SaleDataVM> data = new List<SaleDataVM>();

            switch (dataToObtain.DataLevel)
            {
                case DataRetrievalLevel.Branch:
                    // The string IDs are parsed to longs, and rows sharing a branch and
                    // ValueDateTime are summed; for example, two rows for branch 5 at 10:00 with
                    // TransactionCount 3 and 4 become one entry with ID "5" and TransactionCount
                    // 7.
                    data = ffBranchSummaryHourlyReportService.GetBranchHourlySelectedDateReportsBySelectedBranch1(ids.ParseTo<List<long>>(), startDateTime, endDateTime).GroupBy(g => new { ID = g.BranchId, DateTime = g.ValueDateTime }, g => g)
                        .Select(s => new SaleDataVM
                        {
                            ID = s.Key.ID.ToString(),
                            TransactionCount = s.Sum(x => x.TransactionCount),
                            SalesAmount = s.Sum(x => x.SalesAmount),
                            TransactionDate = s.Key.DateTime,
                            ValueIn = s.Sum(x => x.ValueIn)
                        });
                    break;

                case DataRetrievalLevel.Company:
                    // Maps each branch ID string to its company ID string, so report rows fetched
                    // per branch can be regrouped per company; the branch list in the next line
                    // uses the same filter, so every returned row's branch is a key here.
                    var bid_cidMapping = ffBranchService.GetBranches(w => ids.Contains(w.CompanyId.ToString())).ToDictionary(x => x.ID.ToString(), x => x.CompanyId.ToString());
                    var bids = ffBranchService.GetBranches(w => ids.Contains(w.CompanyId.ToString())).Select(s => s.ID).ToList();

                    // Rows from all branches of one company at the same hour merge into one entry
                    // keyed by company ID; for example, branches 5 and 6 of company 2 selling 100
                    // and 50 at 10:00 give ID "2" with SalesAmount 150.
                    data = ffBranchSummaryHourlyReportService.GetBranchHourlySelectedDateReportsBySelectedBranch1(bids, startDateTime, endDateTime).GroupBy(g => new { ID = bid_cidMapping[g.BranchId.ToString()], DateTime = g.ValueDateTime }, g => g)
                        .Select(s => new SaleDataVM
                        {
                            ID = s.Key.ID.ToString(),
                            TransactionCount = s.Sum(x => x.TransactionCount),
                            SalesAmount = s.Sum(x => x.SalesAmount),
                            TransactionDate = s.Key.DateTime,
                            ValueIn = s.Sum(x => x.ValueIn)
                        });
                    break;
            }

            // ToList runs the deferred grouping and projection before the result leaves the
            // method.
            return data.ToList();
        }

        /// <summary>
        /// Daily counterpart of the hourly method: the range is passed as timestamps, and each
        /// row's Date is converted back to a DateTime for the group key.
        /// </summary>
        private List<SaleDataVM> GetDailySalesData(DataRetrieverTypeVM dataToObtain)
        {
            var startDateTime = dataToObtain.StartDateTime;
            var endDateTime = dataToObtain.EndDateTime;
            var ids = dataToObtain.IDs;

            IEnumerable<SaleDataVM> data = new List<SaleDataVM>();

            switch (dataToObtain.DataLevel)
            {
                case DataRetrievalLevel.Branch:
                    // Groups by branch and converted day, summing the same three totals as the
                    // hourly branch case.
                    data = ffBranchSummaryDailyReportService.GetBranchSummaryDailyReportList(ids.ParseTo<List<long>>(), startDateTime.ConvertToTimestamp(), endDateTime.ConvertToTimestamp(), false).GroupBy(g => new { ID = g.BranchId, DateTime = g.Date.ConvertToDateTime() }, g => g)
                        .Select(s => new SaleDataVM
                        {
                            ID = s.Key.ID.ToString(),
                            TransactionCount = s.Sum(x => x.TransactionCount),
                            SalesAmount = s.Sum(x => x.SalesAmount),
                            TransactionDate = s.Key.DateTime,
                            ValueIn = s.Sum(x => x.ValueIn)
                        });
                    break;

                case DataRetrievalLevel.Company:
                    var bid_cidMapping = ffBranchService.GetBranches(w => ids.Contains(w.CompanyId.ToString())).ToDictionary(x => x.ID.ToString(), x => x.CompanyId.ToString());
                    var bids = ffBranchService.GetBranches(w => ids.Contains(w.CompanyId.ToString())).Select(s => s.ID).ToList();

                    // Same company roll-up as the hourly case, using the branch-to-company map
                    // built just above.
                    data = ffBranchSummaryDailyReportService.GetBranchSummaryDailyReportList(bids, startDateTime.ConvertToTimestamp(), endDateTime.ConvertToTimestamp(), false).GroupBy(g => new { ID = bid_cidMapping[g.BranchId.ToString()], DateTime = g.Date.ConvertToDateTime() }, g => g)
                        .Select(s => new SaleDataVM
                        {
                            ID = s.Key.ID.ToString(),
                            TransactionCount = s.Sum(x => x.TransactionCount),
                            SalesAmount = s.Sum(x => x.SalesAmount),
                            TransactionDate = s.Key.DateTime,
                            ValueIn = s.Sum(x => x.ValueIn)
                        });
                    break;
            }

            return data.ToList();
        }

        /// <summary>
        /// Requests metric SO01A at hourly interval for a single branch over the given window; the
        /// occupancy processing uses it to seed its history file.
        /// </summary>
        private ReturnDataVM GetPastData(long branchId, DateTime startDateTime, DateTime endDateTime)
        {
            DataRetrieverTypeVM request = new DataRetrieverTypeVM();
            request.MetricCode = MetricCode.SO01A.ToString();
            request.StartDateTime = startDateTime;
            request.EndDateTime = endDateTime;
            request.DataInterval = DataRetrievalInterval.Hourly;
            request.ObtainLevel = DataRetrievalLevel.Branch;
            request.DataLevel = DataRetrievalLevel.Branch;
            request.IDs = new List<String>() { branchId.ToString() };
            
            ReturnDataVM data = new ReturnDataVM();
            // The empty ReturnDataVM created above is replaced by whatever GetData returns.
            data = GetData(request);
            return data;
        }

        /// <summary>
        /// On success, Data holds the occupancy parsed from the script's output.txt; any failure,
        /// including exceptions, sets IsSuccess false and an Error text.
        /// </summary>
        public MethodResponse pythonProcessingForOccupancy(long occupancyValue, long currentEpochTime, long branchId)
        {
            MethodResponse response = new MethodResponse();

            try
            {
                // The input reading is the starting value, but it is only returned through Data
                // after the script succeeds.
                long retOccupancy = occupancyValue;
                // Each branch gets its own input folder, so readings from different branches never
                // share a history file.
                String jsonFolderPath = Utility.Root() + "InputOccupancyFiles\\" + branchId.ToString() + "\\";
                string jsonFilePath = jsonFolderPath + "data.json";
                //create dir
                Utility.CreateMultipleDirectoryIfNotExists(jsonFolderPath);
                
                //check if  json file exists
                //exists
                if (File.Exists(jsonFilePath))
                {
                    string data = File.ReadAllText(jsonFilePath);
                    var jsonData = Newtonsoft.Json.JsonConvert.DeserializeObject<List<dynamic>>(data);
                    // Reads the timestamp of the first entry in the file; an empty array makes
                    // First throw, and the catch block reports it as an error.
                    long lastTime = jsonData.First()["timestamp"];
                    long timeDifference = currentEpochTime - lastTime;
                    // 3600*3 is 10,800 seconds (three hours); for example, a first timestamp of
                    // 1,000,000 and a current time of 1,012,000 differ by 12,000, so the history
                    // is rebuilt from stored data and the file is overwritten instead of appended.
                    if (timeDifference > 3600*3)
                    {
                        // The window runs from three hours before the current epoch time up to it.
                        ReturnDataVM retrievedData = GetPastData(branchId, currentEpochTime.ConvertToDateTime().AddHours(-3), currentEpochTime.ConvertToDateTime());
                        // The stored records become a dynamic list, and the new reading is
                        // appended as an object with timestamp and value.
                        var jsonDataList = retrievedData.Data.ParseTo<List<dynamic>>();
                        jsonDataList.Add(new { timestamp = currentEpochTime, value = occupancyValue });
                        string json = JsonConvert.SerializeObject(jsonDataList, Formatting.Indented);
                        File.WriteAllText(jsonFilePath, json);
                    } else
                    {
                        // A history less than three hours old keeps growing: the reading is
                        // appended, and the whole list is rewritten to the file.
                        jsonData.Add(new { timestamp = currentEpochTime, value = occupancyValue });
                        string json = JsonConvert.SerializeObject(jsonData, Formatting.Indented);
                        File.WriteAllText(jsonFilePath, json);
                    }
                    
                } else
                {
                    // With no history file yet, it is seeded the same way as a stale one.
                    ReturnDataVM retrievedData = GetPastData(branchId, currentEpochTime.ConvertToDateTime().AddHours(-3), currentEpochTime.ConvertToDateTime());
                    var jsonDataList = retrievedData.Data.ParseTo<List<dynamic>>();
                    jsonDataList.Add(new { timestamp = currentEpochTime, value = occupancyValue });
                    string json = JsonConvert.SerializeObject(jsonDataList, Formatting.Indented);
                    File.WriteAllText(jsonFilePath, json);
                }

                ProcessImportedFileResponse fileResponseData = new ProcessImportedFileResponse();
                var pythonLocation = "";

                using (TormeToContext db = new TormeToContext())
                {
                    // Local debug uses a fixed interpreter path; otherwise the
                    // PythonExecutablePath setting must end with a path separator, and a missing
                    // setting leaves just "python.exe".
                    if (Utility.IsLocalDebug())
                    {
                        pythonLocation = "C:\\Python27\\python.exe";
                    }
                    else
                    {
                        pythonLocation = db.SystemSettings.Where(w => w.SettingName == "PythonExecutablePath").Select(s => s.SettingValue).FirstOrDefault() + "python.exe";
                    }
                }

                var processContentPath = Utility.Root() + "OutputOccupancyFiles\\" + branchId.ToString() + "\\";
                Utility.CreateMultipleDirectoryIfNotExists(processContentPath);

                var jsonFileLocation = "response.json";
                var txtFileLocation = "output.txt";

                String cmdPath = Utility.CodeInjectionParentPath + "Python\\realtime_count.py";

                // Arguments are the script, the input JSON, the output text file and the response
                // JSON, each wrapped in quotes so paths containing spaces stay single arguments.
                var commandList = new List<string>
                {
                    "\"" + cmdPath + "\"", "\"" + jsonFilePath + "\"","\"" + processContentPath+ txtFileLocation + "\"","\"" + processContentPath + jsonFileLocation + "\""
                };

                // processResponseFilePath points at output.txt, which is read later for the
                // occupancy number.
                ProcessManagerVM psi = new ProcessManagerVM
                {
                    programPath = pythonLocation,
                    arguments = String.Join(" ", commandList),
                    processResponseFilePath = processContentPath + txtFileLocation
                };

                // data.json was written earlier in this call, so this branch is reached only if
                // the file vanished in between.
                if (!File.Exists(jsonFilePath))
                {
                    response.IsSuccess = false;
                    response.Error = "Sandbox process failed";
                }
                else
                {
                    var outputResult = processManagerService.ProcessRunner(psi);
                    var fileResult = new Utility.ConvertFileContentToObjects<ProcessImportedFileResponse>();
                    // A missing response.json leaves fileResponseData null, which leads to the
                    // failure branch below.
                    fileResponseData = File.Exists(processContentPath + jsonFileLocation) ? fileResult.MapContentToObject(processContentPath + jsonFileLocation) : null;

                    if (!fileResponseData.IsNull())
                    {
                        if (fileResponseData.IsSuccessful)
                        {
                            // output.txt must hold a plain integer; any other content makes
                            // long.Parse throw, which the catch block turns into an error
                            // response.
                            retOccupancy = long.Parse(File.ReadAllText(psi.processResponseFilePath));
                            response.Data = retOccupancy;
                            // Clearing the output folder after success means the next run cannot
                            // pick up an old response.json or output.txt. When the script reports
                            // failure, the files are left in place and an error is set below.
                            DirectoryInfo dir = new DirectoryInfo(processContentPath);

                            foreach (FileInfo file in dir.EnumerateFiles())
                            {
                                file.Delete();
                            }
                        }
                        else
                        {
                            response.IsSuccess = false;
                            response.Error = "Sandbox process failed";
                        }
                    }
                    else
                    {
                        response.IsSuccess = false;
                        response.Error = "Sandbox process failed";
                    }
                }


            } catch(Exception e)
            {
                // Exceptions from file access, JSON parsing, the database or the process all end
                // here, with their details stored in Error.
                response.IsSuccess = false;
                response.Error = e.GetExceptionDetails();
            }

            return response;
        }
    }
}
