/*
 * Turns a camera's hourly average counts into feature rows and matrices for a regression model.
 * Callers pass in counts and operating hours through the setters and set the start time and the
 * number of hours to forecast. They then call ProcessCountData, and the getters return data only
 * after a successful run. ProcessCountData filters the counts to opening hours, builds calendar
 * features newest first, puts one placeholder row per forecast hour at the front, and adds the
 * lagged counts that score best as extra features. Utility writes a text dump into a log folder
 * derived from the running program's path.
 */
using MathNet.Numerics.LinearAlgebra.Factorization;
using Newtonsoft.Json;
using PredictiveAnalytics.Features;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace PredictiveAnalytics.Modules
{
    internal class HourlyCounterFeatureExtractor
    {
        // 30 days * 12 counts
        public const uint MAX_HISTORICAL_DAYS = 30; // default
        public const uint MAX_HISTORICAL_COUNTS = 30 * 12;
        // 7 days * 12 counts
        public const uint FINAL_HISTORICAL_DAYS = 7;
        public const uint FINAL_HISTORICAL_COUNTS = 7 * 12;

        /// <summary>
        /// Time of the first forecast hour. Unless SetStartDateTime is called before
        /// ProcessCountData, the placeholders start at the moment the extractor was built.
        /// </summary>
        private DateTime StartDateTime = DateTime.Now;
        /// <summary>
        /// Number of forecast hours. It is also the number of placeholder rows at the front of
        /// FeatureData and the index where training rows begin.
        /// </summary>
        private int TotalPredictions = 1;
        public List<CounterHourlyAverageViewModel> CountData;
        public List<HourlyCounterFeatureData> FeatureData;
        public List<FFBranchOperatingHour> OperatingHours;

        public HourlyCounterFeatureExtractor(int totalPredictions = 1)
        {
            FeatureData = new List <HourlyCounterFeatureData>();
            TotalPredictions = totalPredictions;
        }

        public void SetStartDateTime(DateTime startDateTime)
        {
            StartDateTime = startDateTime;
        }

        public void SetTotalPredictions(int totalPredictions)
        {
            TotalPredictions = totalPredictions;
        }

        /// <summary>
        /// Stores the list reference itself, so FilterCountData's removals change the caller's
        /// list. A null or empty list is refused with false, and the earlier data stays.
        /// </summary>
        public bool SetCountData(List<CounterHourlyAverageViewModel> countData)
        {
            if (countData != null && countData.Count() > 0)
            {
                CountData = countData;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Follows the same null-or-empty rule as SetCountData. If no hours are ever accepted, no
        /// filtering happens and the lag window sizes fall back to the constants.
        /// </summary>
        public bool SetOperatingHours(List<FFBranchOperatingHour> operatingHours)
        {
            if (operatingHours != null && operatingHours.Count() > 0)
            {
                OperatingHours = operatingHours;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Drops counts on days with no entry or a day off, and counts whose hour lies before the
        /// opening hour or after the closing hour. It then sorts newest first. Example: open 9:00
        /// to 17:00 keeps hours 9 through 17, because the closing hour itself passes. Returns true
        /// only if some count remains.
        /// </summary>
        private bool FilterCountData()
        {
            bool isSuccessful = false;
            if (CountData != null && CountData.Count() > 0)
            {
                if (OperatingHours != null && OperatingHours.Count() > 0)
                {
                    for (int i = 0; i < CountData.Count(); i++)
                    {
                        // SingleOrDefault throws if two entries share a Day, so OperatingHours
                        // must hold at most one entry per weekday.
                        FFBranchOperatingHour day = OperatingHours.SingleOrDefault(time => time.Day == (int)CountData[i].ValueDateTime.DayOfWeek);
                        if(CountData[i].AverageValue < 0 || day == null || day.isDayOff || CountData[i].ValueDateTime.Hour < day.StartTime.Hour || CountData[i].ValueDateTime.Hour > day.EndTime.Hour)
                        {
                            CountData.RemoveAt(i);
                            // Steps back so the element that RemoveAt shifted into slot i is
                            // checked as well.
                            i--;
                        }
                    }
                }
                CountData = CountData.OrderByDescending(data => data.ValueDateTime).ToList();
                isSuccessful = CountData.Count() > 0;
            }
            return isSuccessful;
        }

        /// <summary>
        /// Requires non-empty count data that survives filtering and a positive TotalPredictions.
        /// When it returns false, FeatureData keeps whatever it held before.
        /// </summary>
        public bool ProcessCountData()
        {
            bool isSuccessful = false;
            if (CountData != null && CountData.Count() > 0 && FilterCountData() && TotalPredictions > 0)
            {
                if (FeatureData != null)
                {
                    FeatureData.Clear();
                }
                else
                {
                    FeatureData = new List<HourlyCounterFeatureData>();
                }
                HourlyCounterFeatureData featureOne = null;

                for (int i = 0; i < CountData.Count(); i++)
                {
                    HourlyCounterFeatureData feature = new HourlyCounterFeatureData
                    {
                        EpochClock = DateTimeModule.ConvertToEpochClock(CountData[i].ValueDateTime),
                        HourOfDay = (ushort)CountData[i].ValueDateTime.Hour,
                        DayOfWeek = DateTimeModule.GetDayOfWeek(CountData[i].ValueDateTime),
                        DayOfMonth = (ushort)(CountData[i].ValueDateTime.Day - 1), // Start from 0
                        DayOfYear = (ushort)(CountData[i].ValueDateTime.DayOfYear - 1), // Start from 0
                        WeekOfMonth = DateTimeModule.GetWeekOfMonth(CountData[i].ValueDateTime),
                        WeekOfYear = DateTimeModule.GetWeekOfYear(CountData[i].ValueDateTime),
                        MonthOfYear = (ushort)(CountData[i].ValueDateTime.Month - 1), // Start from 0
                        QuarterOfYear = DateTimeModule.GetQuarterOfYear(CountData[i].ValueDateTime),
                        Year = (ushort)CountData[i].ValueDateTime.Year,
                        IsSunday = (DateTimeModule.GetDayOfWeek(CountData[i].ValueDateTime) == 0) ? true : false,
                        IsMonday = (DateTimeModule.GetDayOfWeek(CountData[i].ValueDateTime) == 1) ? true : false,
                        IsTuesday = (DateTimeModule.GetDayOfWeek(CountData[i].ValueDateTime) == 2) ? true : false,
                        IsWednesday = (DateTimeModule.GetDayOfWeek(CountData[i].ValueDateTime) == 3) ? true : false,
                        IsThursday = (DateTimeModule.GetDayOfWeek(CountData[i].ValueDateTime) == 4) ? true : false,
                        IsFriday = (DateTimeModule.GetDayOfWeek(CountData[i].ValueDateTime) == 5) ? true : false,
                        IsSaturday = (DateTimeModule.GetDayOfWeek(CountData[i].ValueDateTime) == 6) ? true : false,
                        Count = CountData[i].AverageValue
                    };
                    FeatureData.Add(feature);
                }
                // Sorting by EpochClock descending puts the newest real count at index 0.
                // featureOne and the lag indexing below rely on that order.
                FeatureData = FeatureData.OrderByDescending(data => data.EpochClock).ToList();
                // INFO: zero padding to ensure that all prediction counter result in output
                featureOne = FeatureData.FirstOrDefault();
                // Each placeholder copies the newest real count, since its true value is unknown.
                // Inserting each one at index 0 leaves the latest forecast hour first: with 3
                // predictions the front reads start+2h, start+1h, start, then the newest real row.
                for (int i = 0; i < TotalPredictions; i++)
                {
                    HourlyCounterFeatureData feature = new HourlyCounterFeatureData();
                    DateTime nowDateTime = StartDateTime.AddSeconds(i * 3600); // 1 hour
                    feature.EpochClock = DateTimeModule.ConvertToEpochClock(nowDateTime);
                    feature.HourOfDay = (ushort)nowDateTime.Hour;
                    feature.DayOfWeek = DateTimeModule.GetDayOfWeek(nowDateTime);
                    feature.DayOfMonth = (ushort)(nowDateTime.Day - 1); // Start from 0
                    feature.DayOfYear = (ushort)(nowDateTime.DayOfYear - 1); // Start from 0
                    feature.WeekOfMonth = DateTimeModule.GetWeekOfMonth(nowDateTime);
                    feature.WeekOfYear = DateTimeModule.GetWeekOfYear(nowDateTime);
                    feature.MonthOfYear = (ushort)(nowDateTime.Month - 1); // Start from 0
                    feature.QuarterOfYear = DateTimeModule.GetQuarterOfYear(nowDateTime);
                    feature.Year = (ushort)nowDateTime.Year;
                    feature.IsSunday = (DateTimeModule.GetDayOfWeek(nowDateTime) == 0) ? true : false;
                    feature.IsMonday = (DateTimeModule.GetDayOfWeek(nowDateTime) == 1) ? true : false;
                    feature.IsTuesday = (DateTimeModule.GetDayOfWeek(nowDateTime) == 2) ? true : false;
                    feature.IsWednesday = (DateTimeModule.GetDayOfWeek(nowDateTime) == 3) ? true : false;
                    feature.IsThursday = (DateTimeModule.GetDayOfWeek(nowDateTime) == 4) ? true : false;
                    feature.IsFriday = (DateTimeModule.GetDayOfWeek(nowDateTime) == 5) ? true : false;
                    feature.IsSaturday = (DateTimeModule.GetDayOfWeek(nowDateTime) == 6) ? true : false;
                    // featureOne is never null here, because FilterCountData returned true only
                    // with at least one count left.
                    feature.Count = featureOne.Count;
                    FeatureData.Insert(0, feature);
                }

                List<List<uint>> dataset = new List<List<uint>>();
                uint MAX_HISTORICAL_HOURS = 0;
                uint FINAL_HISTORICAL_HOURS = 0;
                int maxOpHours = 0;
                // Lag window sizes scale with the longest daily opening span. Example: open 9 to
                // 17 gives 8 hours, so 30 * 8 = 240 candidate lags and 7 * 8 = 56 kept. Without
                // hours, 360 lags are candidates and 7 are kept. If every span is 0 or less, both
                // sizes are 0 and no lags are added.
                if (OperatingHours != null && OperatingHours.Count() > 0)
                {
                    foreach (FFBranchOperatingHour hour in OperatingHours)
                    {
                        int opHours = hour.EndTime.Hour - hour.StartTime.Hour;
                        maxOpHours = maxOpHours < opHours ? opHours : maxOpHours;
                    }
                    MAX_HISTORICAL_HOURS = (uint)(MAX_HISTORICAL_DAYS * maxOpHours);
                    FINAL_HISTORICAL_HOURS = (uint)(maxOpHours * FINAL_HISTORICAL_DAYS);
                }
                else
                {
                    MAX_HISTORICAL_HOURS = MAX_HISTORICAL_COUNTS;
                    FINAL_HISTORICAL_HOURS = FINAL_HISTORICAL_DAYS;
                }
                for (int i = 0; i < FeatureData.Count(); i++)
                {
                    dataset.Add(new List<uint>());
                    for (int j = 0; j < MAX_HISTORICAL_HOURS; j++)
                    {
                        // dataset[i][j] is the count j+1 rows older than row i, or the oldest
                        // row's count once that index runs past the end. Example: with 100 rows,
                        // row 98 lag 0 reads row 99, and lag 1 falls back to the last row.
                        dataset[i].Add(FeatureData.Count() - i - j > 1 ? FeatureData[(i + j + 1)].Count : FeatureData.LastOrDefault().Count);
                    }
                }

                // Starto feature bogging

                List<Tuple<int, float>> lstf = new List<Tuple<int, float>>();

                // Scores each candidate lag against the labels over training rows only, from index
                // TotalPredictions onward. Placeholder counts therefore do not affect which lags
                // are chosen.
                for (int i = 0; i < MAX_HISTORICAL_HOURS; i++)
                {
                    List<float> y = new List<float>();
                    List<float> x = new List<float>();
                    for (int j = TotalPredictions; j < FeatureData.Count(); j++)
                    {
                        y.Add(FeatureData[j].Count);
                        x.Add(dataset[j][i]);
                    }
                    lstf.Add(new Tuple<int, float>(i, ArithmeticModule.GetFTestScore(y, x)));
                }

                // Highest score comes first. The next loop takes the first FINAL_HISTORICAL_HOURS
                // entries, which stays in range because that number never exceeds
                // MAX_HISTORICAL_HOURS in either branch above.
                lstf = lstf.OrderByDescending(a => a.Item2).ToList();

                // End of feature bogging
                for (int i = 0; i < FeatureData.Count(); i++)
                {
                    FeatureData[i].HistoricalCounts.Clear();
                    for (int j = 0; j < FINAL_HISTORICAL_HOURS; j++)
                    {
                        // Every row, forecast rows included, gets the same chosen lag positions in
                        // score order. This keeps the columns aligned between training and
                        // prediction data.
                        FeatureData[i].HistoricalCounts.Add(dataset[i][lstf[j].Item1]);
                    }
                }

                isSuccessful = true;
            }
            return isSuccessful;
        }

        /// <summary>
        /// Formats the placeholder rows' times, newest first. The list is empty unless at least one
        /// training row follows the placeholders.
        /// </summary>
        public List<string> GetPredictionDateTimeString()
        {
            List<string> predictionDateTime = new List<string>();
            if (FeatureData != null && FeatureData.Count() > 0 && TotalPredictions > 0 && FeatureData.Count() > TotalPredictions)
            {
                for (int i = 0; i < TotalPredictions; i++)
                {
                    predictionDateTime.Add(DateTimeModule.ConvertToDateTime(FeatureData[i].EpochClock).ToString("yyyy-MM-dd HH:mm:ss.fff"));
                }
            }
            return predictionDateTime;
        }

        /// <summary>
        /// Returns the same placeholder times as GetPredictionDateTimeString, under the same guard,
        /// but as DateTime values.
        /// </summary>
        public List<DateTime> GetPredictionDateTime()
        {
            List<DateTime> predictionDateTime = new List<DateTime>();
            if (FeatureData != null && FeatureData.Count() > 0 && TotalPredictions > 0 && FeatureData.Count() > TotalPredictions)
            {
                for (int i = 0; i < TotalPredictions; i++)
                {
                    predictionDateTime.Add(DateTimeModule.ConvertToDateTime(FeatureData[i].EpochClock));
                }
            }
            return predictionDateTime;
        }

        /// <summary>
        /// Each vector holds nine calendar values, then 1/0 flags for Friday, Saturday and Sunday
        /// only, then the selected lag counts. GetPredictionData builds the same layout, so the
        /// model sees matching columns in both sets.
        /// </summary>
        public List<List<float>> GetTrainData()
        {
            List<List<float>> trainData = new List<List<float>>();
            if (FeatureData != null && FeatureData.Count() > 0 && TotalPredictions > 0 && FeatureData.Count() > TotalPredictions)
            {
                for (int i = TotalPredictions; i < FeatureData.Count(); i++)
                {
                    List<float> data = new List<float>();
                    data.Add(FeatureData[i].HourOfDay);
                    data.Add(FeatureData[i].DayOfWeek);
                    data.Add(FeatureData[i].DayOfMonth);
                    data.Add(FeatureData[i].DayOfYear);
                    data.Add(FeatureData[i].WeekOfMonth);
                    data.Add(FeatureData[i].WeekOfYear);
                    data.Add(FeatureData[i].MonthOfYear);
                    data.Add(FeatureData[i].QuarterOfYear);
                    data.Add(FeatureData[i].Year);
                    data.Add((FeatureData[i].IsFriday == true) ? 1 : 0);
                    data.Add((FeatureData[i].IsSaturday == true) ? 1 : 0);
                    data.Add((FeatureData[i].IsSunday == true) ? 1 : 0);
                    for (int j = 0; j < FeatureData[i].HistoricalCounts.Count(); j++)
                    {
                        data.Add((float)FeatureData[i].HistoricalCounts[j]);
                    }
                    trainData.Add(data);
                }
            }
            return trainData;
        }

        /// <summary>
        /// Labels line up row for row with GetTrainData. If there are no rows past the
        /// placeholders, the loop runs zero times and the list is empty.
        /// </summary>
        public List<float> GetTrainLabels()
        {
            List<float> trainLabels = new List<float>();
            if (FeatureData != null && FeatureData.Count() > 0)
            {
                for (int i = TotalPredictions; i < FeatureData.Count(); i++)
                {
                    trainLabels.Add(FeatureData[i].Count);
                }
            }
            return trainLabels;
        }

        /// <summary>
        /// Covers only the placeholder rows at indices below TotalPredictions, in the same column
        /// order as GetTrainData.
        /// </summary>
        public List<List<float>> GetPredictionData()
        {
            List<List<float>> predictionData = new List<List<float>>();
            if (FeatureData != null && FeatureData.Count() > 0 && TotalPredictions > 0 && FeatureData.Count() > TotalPredictions)
            {
                for (int i = 0; i < TotalPredictions; i++)
                {
                    List<float> data = new List<float>();
                    data.Add(FeatureData[i].HourOfDay);
                    data.Add(FeatureData[i].DayOfWeek);
                    data.Add(FeatureData[i].DayOfMonth);
                    data.Add(FeatureData[i].DayOfYear);
                    data.Add(FeatureData[i].WeekOfMonth);
                    data.Add(FeatureData[i].WeekOfYear);
                    data.Add(FeatureData[i].MonthOfYear);
                    data.Add(FeatureData[i].QuarterOfYear);
                    data.Add(FeatureData[i].Year);
                    data.Add((FeatureData[i].IsFriday == true) ? 1 : 0);
                    data.Add((FeatureData[i].IsSaturday == true) ? 1 : 0);
                    data.Add((FeatureData[i].IsSunday == true) ? 1 : 0);
                    for (int j = 0; j < FeatureData[i].HistoricalCounts.Count(); j++)
                    {
                        data.Add((float)FeatureData[i].HistoricalCounts[j]);
                    }
                    predictionData.Add(data);
                }
            }
            return predictionData;
        }

        /// <summary>
        /// These values are the newest real count copied into each placeholder, not observed
        /// counts.
        /// </summary>
        public List<float> GetPredictionLabels()
        {
            List<float> predictionLabels = new List<float>();
            if (FeatureData != null && FeatureData.Count() > 0 && TotalPredictions > 0 && FeatureData.Count() > TotalPredictions)
            {
                for (int i = 0; i < TotalPredictions; i++)
                {
                    predictionLabels.Add(FeatureData[i].Count);
                }
            }
            return predictionLabels;
        }
    }

    internal class Utility
    {
        private static string FullProjectDir = Assembly.GetEntryAssembly().Location;
        /// <summary>
        /// The cut point is just past the web root folder (TormeTo\), which holds RccpBackup.
        /// </summary>
        private static int indexOfRccp = FullProjectDir.IndexOf("TormeTo\\Fensatix\\".Replace('\\', System.IO.Path.DirectorySeparatorChar)) + 8;
        /// <summary>
        /// Fixed when Utility is first used. If the searched folder name is not in the path,
        /// IndexOf returns -1 and Remove(7) keeps only the first 7 characters before RccpBackup is
        /// appended.
        /// </summary>
        private static string CPLogDir = FullProjectDir.Remove(indexOfRccp) + "RccpBackup\\Tools\\CPLog\\";

        /// <summary>
        /// Deletes the file before AppendText, so each call replaces the file named after type with
        /// just this data and a newline.
        /// </summary>
        internal static void DataJsonWriter(string type, string data)
        {
            if (!System.IO.Directory.Exists(CPLogDir))
            {
                System.IO.Directory.CreateDirectory(CPLogDir);
            }
            var filename = CPLogDir + type + ".txt";
            if (System.IO.File.Exists(filename))
            {
                System.IO.File.Delete(filename);
            }

            using (System.IO.StreamWriter sw = System.IO.File.AppendText(filename))
            {
                sw.WriteLine(data);
            }
        }
    }
}
