/*
 * Runs one batch forecast over a single SQL connection and posts the results to a web API as JSON.
 * Settings from the app config set the start day, horizons, history sizes and which phases run.
 * The branch phase loads daily averages, operating hours and branches, then calls
 * PredictDailyBranch for each branch with enough history. The counter phase does the same per
 * camera with hourly data and PredictHourlyCounter. Each phase can score anomalies with
 * DetectFootfallAnomaly. Both phases share the analyzer, the stopwatch and the ref threshold
 * variables, and all result lists are gathered into one payload at the end.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using PredictiveAnalytics.Features;
using PredictiveAnalytics.Modules;
using System.Diagnostics;
using Newtonsoft.Json;
using System.Net;
using System.Text;

namespace PredictiveAnalytics
{
    class Program
    {
        const int minimumHistoricalBranchData = 90; // minimum historical branch level data required for prediction
        /// <summary>
        /// Configured start timestamps below this value are treated as unset, and the run predicts
        /// from tomorrow instead.
        /// </summary>
        const long minimumStartDateTimestamp = 43200;

        static void Main(string[] args)
        {
            #region variable & config
            // One analyzer instance serves both the branch and the counter predictions.
            PredictiveAnalyzer analyzer = new PredictiveAnalyzer(1);
            AbnormalFootfallDetector footfallDetector = new AbnormalFootfallDetector();
            // The same stopwatch times every query and every per-entity prediction, and it is
            // restarted before each of them.
            Stopwatch stopwatch = new Stopwatch();

            // A missing key gives null, which Convert.ToInt64 turns into 0, so an absent setting
            // behaves like 0.
            long startDateTimestamp = Convert.ToInt64(ConfigurationManager.AppSettings["StartDateTimestamp"]);
            // 0 or any value below minimumStartDateTimestamp (for example 100) picks the current
            // UTC time plus one day. Larger values are read as seconds since 1970 by
            // ConvertToDateTime, which retries them as milliseconds if AddSeconds throws.
            DateTime startDateTime = startDateTimestamp == 0 ? DateTime.UtcNow.AddDays(1) : startDateTimestamp >= minimumStartDateTimestamp ? ArithmeticModule.ConvertToDateTime(startDateTimestamp) : DateTime.UtcNow.AddDays(1);
            // Drops the time of day so that prediction starts at 00:00 of the chosen day.
            DateTime predictionStartDateTime = new DateTime(startDateTime.Year, startDateTime.Month, startDateTime.Day, 0, 0, 0);
            Console.WriteLine(" --> Prediction start date time: " + predictionStartDateTime.ToString("yyyy/MMM/dd HH:mm"));
            // ConvertToTimestamp subtracts the Unix epoch in ticks from this midnight and divides
            // by ten million ticks per second, so the midnight is taken as UTC seconds. This value
            // is sent to both stored procedures and stored in the payload.
            long startDateTimestampUTC = ArithmeticModule.ConvertToTimestamp(predictionStartDateTime);

            int predictBranchDailyCount = int.Parse(ConfigurationManager.AppSettings["TotalBranchDailyPrediction"]);
            // The branch horizon spans one day more than the count: with
            // TotalBranchDailyPrediction = 7 the end timestamp falls 8 days after the start
            // midnight.
            long endBranchPredictionDateTimestamp = ArithmeticModule.ConvertToTimestamp(predictionStartDateTime.AddDays(predictBranchDailyCount + 1));

            int predictCounterHourlyCount = int.Parse(ConfigurationManager.AppSettings["TotalCounterHourlyPrediction"]);
            // The counter horizon adds exactly N hours: with TotalCounterHourlyPrediction = 24 the
            // end is the next midnight.
            long endCounterPredictionDateTimestamp = ArithmeticModule.ConvertToTimestamp(predictionStartDateTime.AddHours(predictCounterHourlyCount));

            // The two thresholds are filled by the analyzer through ref parameters, copied onto
            // the branch or counter, and then passed on to anomaly detection.
            double outputRMSEThreshold = 0;
            double outputSMAPEThreshold = 0;
            double anomalyScoreBranch = 0;
            double anomalyScoreCounter = 0;
            long totalExecutionTime = 0;
            // Convert.ToBoolean returns false for a null setting, so a missing Enable key switches
            // that phase off instead of failing.
            bool isEnabledBranchDaily = Convert.ToBoolean(ConfigurationManager.AppSettings["EnableBranchDailyPrediction"]);
            bool isEnabledBranchDailyAnomalyDetection = Convert.ToBoolean(ConfigurationManager.AppSettings["EnableBranchDailyAbnormalDataDetection"]);
            bool isEnabledCounterHourly = Convert.ToBoolean(ConfigurationManager.AppSettings["EnableCounterHourlyPrediction"]);
            bool isEnabledCounterHourlyAnomalyDetection = Convert.ToBoolean(ConfigurationManager.AppSettings["EnableCounterHourlyAbnormalDataDetection"]);
            // int.Parse throws on a missing or non-numeric value, so these settings must exist or
            // Main stops before any database work.
            int sqlCommandTimeout = Int32.Parse(ConfigurationManager.AppSettings["SQLCommandTimeout"]);
            int historicalDataCountBranchDaily = Int32.Parse(ConfigurationManager.AppSettings["HistoricalBranchDailyDataCount"]);
            int historicalDataCountBranchDailyCorrected = historicalDataCountBranchDaily < minimumHistoricalBranchData ? minimumHistoricalBranchData : historicalDataCountBranchDaily; // corrected historical branch level data required for prediction
            int historicalDataCountCounterHourly = Int32.Parse(ConfigurationManager.AppSettings["HistoricalCounterHourlyDataCount"]);
            bool isDebug = Convert.ToBoolean(ConfigurationManager.AppSettings["IsDebug"]);
            string connectionString = ConfigurationManager.ConnectionStrings["DefaultConnection"].ConnectionString;
            string peltaraURL = ConfigurationManager.AppSettings["LocalFFCCPURL"].ToString();
            #endregion
            
            #region get data & predict
            // A single connection serves every command in sequence. Each reader is disposed by its
            // using block before the next command runs, because a SqlConnection without multiple
            // active result sets allows only one open reader.
            SqlConnection myConnection = new SqlConnection(connectionString);
            myConnection.Open();
            // The branch and counter lists are sent at the end even when their phase is disabled,
            // in which case they go out empty.
            List<CounterViewModel> mainCounterList = new List<CounterViewModel>();
            List<BranchViewModel> mainBranchList = new List<BranchViewModel>();
            List<BranchDailyAverageViewModel> localDailyBranchPredictedList = new List<BranchDailyAverageViewModel>();
            List<BranchDailyAverageViewModel> dailyBranchAverageList = new List<BranchDailyAverageViewModel>();
            List<FFBranchOperatingHour> mainBranchOperatingHourList = new List<FFBranchOperatingHour>();
            List<BranchDailyAverageViewModel> mainAggregatedBranchDailyPredictionList = new List<BranchDailyAverageViewModel>();
            List<CounterHourlyAverageViewModel> mainAggregatedCounterHourlyPredictionList = new List<CounterHourlyAverageViewModel>();
            
            #region daily prediction
            // One timestamp taken before any prediction, so every branch and counter of this run
            // gets the same LastPredictionDateTime.
            DateTime timestamp = DateTime.UtcNow;
            if (isEnabledBranchDaily)
            {
                // The stored procedure gets the corrected history count (@c) and the start
                // timestamp in UTC seconds (@d).
                SqlCommand myCommandBranchDaily = new SqlCommand("exec GetBranchDailyPrediction @c=@c, @d=@d", myConnection);
                myCommandBranchDaily.Parameters.AddWithValue("@c", historicalDataCountBranchDailyCorrected);
                myCommandBranchDaily.Parameters.AddWithValue("@d", startDateTimestampUTC);
                myCommandBranchDaily.CommandTimeout = sqlCommandTimeout;
                Console.WriteLine(" --> Getting data: GetData_Branch_Daily");
                int totalRow = 0;
                using (SqlDataReader reader = myCommandBranchDaily.ExecuteReader())
                {
                    Console.WriteLine(" --> Generating list of Branch Daily Data");
                    while (reader.Read())
                    {
                        if (reader != null)
                        {
                            BranchDailyAverageViewModel branchDailyAverageModel = new BranchDailyAverageViewModel();
                            // Each column is read through ToString. A NULL becomes an empty
                            // string, which Convert rejects with a FormatException, and that ends
                            // the run.
                            branchDailyAverageModel.BranchID = Convert.ToInt64(reader["BranchID"].ToString());
                            branchDailyAverageModel.Date = Convert.ToUInt64(reader["Date"].ToString());
                            // Convert.ToUInt32 accepts only non-negative whole-number text. A
                            // value like "3.5" throws FormatException and a negative one throws
                            // OverflowException.
                            branchDailyAverageModel.AverageValue = Convert.ToUInt32(reader["AverageValue"].ToString());
                            dailyBranchAverageList.Add(branchDailyAverageModel);
                            totalRow++;
                        }
                    }
                }
                System.Console.WriteLine($" --> Total row read: {totalRow}");
                Console.WriteLine(" --> Execution time = {0} ms", stopwatch.ElapsedMilliseconds);
                stopwatch.Restart();

                // Fetches operating hours only for branches that have a 3DPi or Pi camera that is
                // not ignored, not in company 'new' and site-verified by a health check. Rows come
                // sorted by branch and day.
                SqlCommand myCommandBranchOperatingHour = new SqlCommand("select * from ffbranchoperatinghours where branchid in (select distinct(c.BranchID) from ffcameras c left join counterhealthchecks hc on c.serial collate DATABASE_DEFAULT = hc.serial collate DATABASE_DEFAULT where c.branchid != 0 and c.companycode != 'new' and (c.CounterCameraType = '3DPi' or c.CounterCameraType = 'Pi') and (c.action != 'ignore' or c.action is null) and hc.issiteverified = 1) order by branchid, day", myConnection);
                myCommandBranchOperatingHour.CommandTimeout = sqlCommandTimeout;
                Console.WriteLine(" --> Getting data: GetOperatingHour_Branch");
                totalRow = 0;
                using (SqlDataReader reader = myCommandBranchOperatingHour.ExecuteReader())
                {
                    Console.WriteLine(" --> Generating list of Branch Operating Hour");
                    while (reader.Read())
                    {
                        if (reader != null)
                        {
                            FFBranchOperatingHour model = new FFBranchOperatingHour();
                            model.BranchID = Convert.ToInt64(reader["BranchId"].ToString());
                            // Start and end times are read by column position, so the table must
                            // hold StartTime and EndTime as its second and third columns.
                            model.StartTime = reader.GetDateTime(1);
                            model.EndTime = reader.GetDateTime(2);
                            model.Day = Convert.ToInt32(reader["Day"]);
                            model.isDayOff = Convert.ToBoolean(reader["isDayOff"]);
                            mainBranchOperatingHourList.Add(model);
                            totalRow++;
                        }
                    }
                }
                System.Console.WriteLine($" --> Total row read: {totalRow}");
                Console.WriteLine(" --> Execution time = {0} ms", stopwatch.ElapsedMilliseconds);
                stopwatch.Restart();

                // DISTINCT applies to the BranchID and WindowSize pair, so a branch whose
                // qualifying cameras have different window sizes yields one row per size and is
                // predicted once for each row.
                SqlCommand myCommandBranch = new SqlCommand("select distinct(c.BranchID), c.WindowSize from ffcameras c left join counterhealthchecks hc on c.serial collate DATABASE_DEFAULT = hc.serial collate DATABASE_DEFAULT where c.branchid != 0 and c.companycode != 'new' and (c.CounterCameraType = '3DPi' or c.CounterCameraType = 'Pi') and (c.action != 'ignore' or c.action is null) and hc.issiteverified = 1", myConnection);
                myCommandBranch.CommandTimeout = sqlCommandTimeout;
                Console.WriteLine(" --> Getting data: GetBranch");
                totalRow = 0;
                using (SqlDataReader reader = myCommandBranch.ExecuteReader())
                {
                    Console.WriteLine(" --> Generating list of branch");
                    while (reader.Read())
                    {
                        if (reader != null)
                        {
                            BranchViewModel branch = new BranchViewModel();
                            branch.ID = Convert.ToInt64(reader["BranchID"].ToString());
                            // WindowSize must be a non-null int column. GetInt32 does no
                            // conversion.
                            branch.WindowSize = reader.GetInt32(1);
                            mainBranchList.Add(branch);
                            totalRow++;
                        }
                    }
                }
                System.Console.WriteLine($" --> Total row read: {totalRow}");
                Console.WriteLine(" --> Execution time = {0} ms", stopwatch.ElapsedMilliseconds);

                // Every branch filters the full in-memory history and the hours list, so the cost
                // grows with branches times rows.
                foreach (BranchViewModel branch in mainBranchList)
                {
                    stopwatch.Restart();
                    List<BranchDailyAverageViewModel> dailyBranchAverageListLocal = dailyBranchAverageList.Where(w => w.BranchID == branch.ID).ToList();
                    if (dailyBranchAverageListLocal.Count >= historicalDataCountBranchDailyCorrected) // check there exist at least historicalDataCountBranchDailyCorrected days of data for prediction
                    {
                        List<FFBranchOperatingHour> mainBranchOperatingHourListLocal = mainBranchOperatingHourList.Where(w => w.BranchID == branch.ID).ToList();
                        // Returns the forecast rows and writes this branch's RMSE and SMAPE
                        // thresholds into the two ref variables, which are copied onto the branch
                        // right after the call.
                        localDailyBranchPredictedList = analyzer.PredictDailyBranch(dailyBranchAverageListLocal, mainBranchOperatingHourListLocal, predictionStartDateTime, predictBranchDailyCount, branch.WindowSize, branch.ID, ref outputRMSEThreshold, ref outputSMAPEThreshold);
                        branch.RMSEThreshold = outputRMSEThreshold;
                        branch.SMAPEThreshold = outputSMAPEThreshold;
                        mainAggregatedBranchDailyPredictionList.AddRange(localDailyBranchPredictedList);
                        branch.DataPredictionStatus = "predicted";
                    }
                    else
                    {
                        branch.DataPredictionStatus = "insufficient data";
                    }
                    // Set whether or not a forecast was made, so branches with insufficient data
                    // are reported with this run's time too.
                    branch.LastPredictionDateTime = timestamp;
                    Console.WriteLine($"{Environment.NewLine}__________ Daily branch level prediction results for branchID: {branch.ID}__________{Environment.NewLine}");
                    // Anomaly scoring only runs when a forecast was produced (the history's count
                    // does not tell: the prediction drops the days off from that list).
                    if (isEnabledBranchDailyAnomalyDetection && branch.DataPredictionStatus == "predicted")
                    {
                        // Pairs history row i with forecast row i up to the forecast count. This
                        // relies on the branch's history being at least as long as its forecast
                        // and on the procedure's row order.
                        List<uint> originalData = new List<uint>();
                        List<uint> predictedData = new List<uint>();
                        for (int i = 0; i < localDailyBranchPredictedList.Count(); i++)
                        {
                            originalData.Add(dailyBranchAverageListLocal[i].AverageValue);
                            predictedData.Add(localDailyBranchPredictedList[i].AverageValue);
                        }

                        // Uses the branch's own window size and the thresholds its prediction just
                        // produced.
                        anomalyScoreBranch = footfallDetector.DetectFootfallAnomaly(originalData, predictedData, branch.WindowSize, outputRMSEThreshold, outputSMAPEThreshold);
                        Console.WriteLine(" --> Anomaly score = {0}", anomalyScoreBranch);
                    }
                    // Cleared after every branch so the next branch starts without this branch's
                    // forecast or thresholds.
                    localDailyBranchPredictedList = new List<BranchDailyAverageViewModel>();
                    outputRMSEThreshold = 0;
                    outputSMAPEThreshold = 0;
                    totalExecutionTime += stopwatch.ElapsedMilliseconds;
                    // In debug mode the run waits for Enter after each branch.
                    if (isDebug)
                    {
                        Console.ReadLine();
                    }
                }
            }
            // Printed even when the branch phase is disabled, in which case it shows 0.
            Console.WriteLine(" --> Total execution time = {0} ms", totalExecutionTime);
            #endregion

            #region hourly prediction
            int windowSizeCounter = 4;
            List<CounterHourlyAverageViewModel> localHourlyCounterPredictedList = new List<CounterHourlyAverageViewModel>();
            List<CounterHourlyAverageViewModel> hourlyCounterAverageList = new List<CounterHourlyAverageViewModel>();
            totalExecutionTime = 0;
            if (isEnabledCounterHourly)
            {
                #region get counter hourly
                stopwatch.Restart();
                // Unlike the branch phase, the configured hourly history count is passed
                // unchanged, with no minimum applied.
                SqlCommand myCommandCounterHourly = new SqlCommand("exec GetCounterHourlyPrediction @c=@c, @d=@d", myConnection);
                myCommandCounterHourly.Parameters.AddWithValue("@c", historicalDataCountCounterHourly);
                myCommandCounterHourly.Parameters.AddWithValue("@d", startDateTimestampUTC);
                myCommandCounterHourly.CommandTimeout = sqlCommandTimeout;
                Console.WriteLine(" --> Getting data: GetData_Counter_Hourly");
                int totalRow = 0;
                using (SqlDataReader reader = myCommandCounterHourly.ExecuteReader())
                {
                    Console.WriteLine(" --> Generating list of Counter Hourly Data");
                    while (reader.Read())
                    {
                        if (reader != null)
                        {
                            CounterHourlyAverageViewModel counterHourlyAverageModel = new CounterHourlyAverageViewModel();
                            counterHourlyAverageModel.CameraID = Convert.ToInt64(reader["CameraID"].ToString());
                            counterHourlyAverageModel.AverageValue = Convert.ToUInt32(reader["AverageValue"].ToString());
                            // The timestamp is read by position as the third column of the
                            // procedure's result.
                            counterHourlyAverageModel.ValueDateTime = reader.GetDateTime(2);
                            hourlyCounterAverageList.Add(counterHourlyAverageModel);
                            totalRow++;
                        }
                    }
                }
                System.Console.WriteLine($" --> Total row read: {totalRow}");
                Console.WriteLine(" --> Execution time = {0} ms", stopwatch.ElapsedMilliseconds);
                stopwatch.Restart();
                #endregion

                #region get counter operating hour
                List<FFBranchOperatingHour> mainCounterOperatingHourList = new List<FFBranchOperatingHour>();
                // Operating hours keyed by camera through its branch. This query has no
                // health-check or ignore filter, unlike the branch queries, and it fills only
                // CameraID on the reused FFBranchOperatingHour type, leaving BranchID unset.
                SqlCommand myCommandCounterOperatingHour = new SqlCommand("select c.id as CameraID, o.StartTime, o.EndTime, o.Day, o.IsDayOff from ffcameras c join FFBranchOperatingHours o on c.branchid = o.branchid where c.branchid != 0 and c.companycode != 'new' and (c.CounterCameraType = '3DPi' or c.CounterCameraType = 'Pi')", myConnection);
                myCommandCounterOperatingHour.CommandTimeout = sqlCommandTimeout;
                Console.WriteLine(" --> Getting data: GetCounterOperatingHourList");
                totalRow = 0;
                using (SqlDataReader reader = myCommandCounterOperatingHour.ExecuteReader())
                {
                    Console.WriteLine(" --> Generating list of Counter Operating Hour");
                    while (reader.Read())
                    {
                        if (reader != null)
                        {
                            FFBranchOperatingHour model = new FFBranchOperatingHour();
                            model.CameraID = Convert.ToInt64(reader["CameraID"].ToString());
                            model.StartTime = reader.GetDateTime(1);
                            model.EndTime = reader.GetDateTime(2);
                            model.Day = Convert.ToInt32(reader["Day"]);
                            model.isDayOff = Convert.ToBoolean(reader["isDayOff"]);
                            mainCounterOperatingHourList.Add(model);
                            totalRow++;
                        }
                    }
                }
                System.Console.WriteLine($" --> Total row read: {totalRow}");
                Console.WriteLine(" --> Execution time = {0} ms", stopwatch.ElapsedMilliseconds);
                stopwatch.Restart();
                #endregion
                
                #region get counter
                // Uses the same camera filter as the hours query above, so each listed counter can
                // find its hours by CameraID.
                SqlCommand myCommandCounter = new SqlCommand("select ID as CameraID, WindowSize from ffcameras c where c.branchid != 0 and c.companycode != 'new' and (c.CounterCameraType = '3DPi' or c.CounterCameraType = 'Pi')", myConnection);
                myCommandCounter.CommandTimeout = sqlCommandTimeout;
                Console.WriteLine(" --> Getting data: GetCounter");
                totalRow = 0;
                using (SqlDataReader reader = myCommandCounter.ExecuteReader())
                {
                    Console.WriteLine(" --> Generating list of counter");
                    while (reader.Read())
                    {
                        if (reader != null)
                        {
                            CounterViewModel counter = new CounterViewModel();
                            counter.CameraID = Convert.ToInt64(reader["CameraID"].ToString());
                            counter.WindowSize = reader.GetInt32(1);
                            mainCounterList.Add(counter);
                            totalRow++;
                        }
                    }
                }
                System.Console.WriteLine($" --> Total row read: {totalRow}");
                Console.WriteLine(" --> Execution time = {0} ms", stopwatch.ElapsedMilliseconds);
                #endregion

                #region predict each counter
                foreach (CounterViewModel Counter in mainCounterList)
                {
                    stopwatch.Restart();

                    // History for this camera only. Its count is checked against the configured
                    // hourly minimum on the next line.
                    List<CounterHourlyAverageViewModel> modelDataCounter = hourlyCounterAverageList.Where(w => w.CameraID == Counter.CameraID).ToList();

                    if (modelDataCounter.Count >= historicalDataCountCounterHourly) // check there exist at least historicalDataCountCounterHourly hours of data for prediction
                    {
                        List<FFBranchOperatingHour> mainCounterOperatingHourListLocal = mainCounterOperatingHourList.Where(w => w.CameraID == Counter.CameraID).ToList();
                        // Looks up the first list entry with this CameraID and takes the window
                        // size from it for the prediction.
                        CounterViewModel branch = mainCounterList.Find(f => f.CameraID == Counter.CameraID);
                        // Fills the shared ref thresholds, which are then copied onto the counter.
                        localHourlyCounterPredictedList = analyzer.PredictHourlyCounter(modelDataCounter, mainCounterOperatingHourListLocal, predictionStartDateTime, predictCounterHourlyCount, branch.WindowSize, Counter.CameraID, ref outputRMSEThreshold, ref outputSMAPEThreshold); ;
                        Counter.RMSEThreshold = outputRMSEThreshold;
                        Counter.SMAPEThreshold = outputSMAPEThreshold;
                        mainAggregatedCounterHourlyPredictionList.AddRange(localHourlyCounterPredictedList);
                        Counter.DataPredictionStatus = "predicted";
                    }
                    else
                    {
                        // Cleared so that the anomaly block below does not score the previous
                        // counter's output for this one.
                        localHourlyCounterPredictedList = new List<CounterHourlyAverageViewModel>();
                        Counter.DataPredictionStatus = "insufficient data";
                    }
                    // Stamped for every counter, including those with insufficient data.
                    Counter.LastPredictionDateTime = timestamp;
                    Console.WriteLine($"{Environment.NewLine}__________ Hourly counter level prediction results for Counter ID: {Counter.CameraID}__________{Environment.NewLine}");
                    // Each counter's predictions are scored against its own history, with the
                    // thresholds its prediction gave.
                    if (isEnabledCounterHourlyAnomalyDetection)
                    {
                        List<uint> originalData = new List<uint>();
                        List<uint> predictedData = new List<uint>();
                        // Same index pairing as the branch phase, so the counter's history must
                        // hold at least as many rows as its forecast.
                        for (int i = 0; i < localHourlyCounterPredictedList.Count(); i++)
                        {
                            originalData.Add(modelDataCounter[i].AverageValue);
                            predictedData.Add(localHourlyCounterPredictedList[i].AverageValue);
                        }
                        anomalyScoreCounter = footfallDetector.DetectFootfallAnomaly(originalData, predictedData, windowSizeCounter, outputRMSEThreshold, outputSMAPEThreshold);

                        #region print counter hourly anomaly data
                        Console.WriteLine($"{Environment.NewLine}__________ Hourly counter level prediction results __________{Environment.NewLine}");
                        foreach (CounterHourlyAverageViewModel prediction in localHourlyCounterPredictedList)
                        {
                            Console.WriteLine(" --> Date time = " + prediction.ValueDateTime + " --> Value = " + prediction.AverageValue);
                        }
                        Console.WriteLine(" --> Anomaly score = {0}", anomalyScoreCounter);
                        Console.WriteLine(" --> Execution time = {0} ms", stopwatch.ElapsedMilliseconds);
                        if (isDebug)
                        {
                            Console.ReadLine();
                        }
                        stopwatch.Stop();
                        #endregion
                    }
                    totalExecutionTime += stopwatch.ElapsedMilliseconds;
                    if (isDebug)
                    {
                        Console.ReadLine();
                    }
                }
                #endregion
            }
            Console.WriteLine(" --> Total execution time = {0} ms", totalExecutionTime);
            #endregion

            #endregion

            #region update back to database
            // The payload is built even if one or both phases were skipped, with the start and end
            // timestamps computed at the top of Main.
            AggregatedPredictedViewModel data = new AggregatedPredictedViewModel();
            data.StartDateTimestamp = startDateTimestampUTC;
            data.BranchDailyPredictionEndDateTimestamp = endBranchPredictionDateTimestamp;
            data.CounterHourlyPredictionEndDateTimestamp = endCounterPredictionDateTimestamp;
            data.BranchList = mainBranchList;
            data.CounterList = mainCounterList;
            data.AggregatedDailyBranchPredictions = mainAggregatedBranchDailyPredictionList;
            data.AggregatedCounterHourlyPredictions = mainAggregatedCounterHourlyPredictionList;

            // Any exception from writing the file or uploading is swallowed, so a failed post
            // still lets the run finish and close the connection.
            try
            {
                using (WebClient c = new WebClient())
                {
                    // The JSON content type and UTF-8 encoding are set before UploadString, which
                    // sends the body as a POST by default.
                    c.Headers[HttpRequestHeader.ContentType] = "application/json";
                    c.Encoding = Encoding.UTF8;
                    string targetURL = peltaraURL + "api/Action/UpdateBranchAndCounterPrediction";
                    string json = JsonConvert.SerializeObject(data);
                    // saves json to a file
                    Utility.DataJsonWriter("data-AggregatedPredictionData", json);
                    c.UploadString(targetURL, json.ToString());
                }
            }
            catch (System.Exception)
            {
            }
            #endregion
            stopwatch.Stop();
            myConnection.Close();
        }
    }
}
