/*
 * Turns a branch's daily count history into feature rows for a regression model, and builds
 * matching rows for the future days to predict. Callers store counts and operating hours through
 * the setters and may set the start date and prediction count. They must then call
 * ProcessCountData before any getter, because the getters only read FeatureData. ProcessCountData
 * filters the counts and adds calendar features for each day. It then puts one placeholder row per
 * predicted day at the front and attaches the lagged counts whose F-test scores rank highest.
 * Every getter splits FeatureData at index TotalPredictions: prediction rows come before it and
 * history rows after it.
 */
using PredictiveAnalytics.Features;
using PredictiveAnalytics.Modules;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PredictiveAnalytics.Modules
{
    class DailyBranchFeatureExtractor
    {
        /// <summary>
        /// Stored by reference from SetCountData. FilterCountData removes rows from that same list
        /// before replacing it with a sorted copy, so the caller's list loses the filtered rows.
        /// </summary>
        public List<BranchDailyAverageViewModel> CountData;
        public List<FFBranchOperatingHour> OperatingHours;
        /// <summary>
        /// After ProcessCountData this holds TotalPredictions future rows at the front, then one
        /// row per kept count, each group ordered newest first.
        /// </summary>
        public List<DailyBranchFeatureData> FeatureData;

        /// <summary>
        /// Date of the first predicted day; later ones follow at one-day steps. Defaults to local
        /// midnight on the day the instance is created.
        /// </summary>
        DateTime StartDateTime = DateTime.Today;
        int TotalPredictions = 1;

        /// <summary>
        /// Number of lag positions scored per row. FINAL_HISTORICAL_COUNTS must not exceed it,
        /// since the kept lags are read from the front of a list holding MAX_HISTORICAL_COUNTS
        /// scores.
        /// </summary>
        public const uint MAX_HISTORICAL_COUNTS = 60;
        public const uint FINAL_HISTORICAL_COUNTS = 15;

        public DailyBranchFeatureExtractor(int totalPredictions = 1)
        {
            FeatureData = new List<DailyBranchFeatureData>();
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
        /// A null or empty list is rejected, the previously stored list stays and false is
        /// returned; otherwise the reference itself is stored, not a copy.
        /// </summary>
        public bool SetCountData (List<BranchDailyAverageViewModel> countData)
        {
            bool success = false;
            if (countData != null && countData.Count() > 0)
            {
                CountData = countData;
                success = true;
            }
            return success;
        }

        /// <summary>
        /// Same rule as SetCountData: null or empty input leaves the previous hours in place and
        /// returns false.
        /// </summary>
        public bool SetOperatingHours(List<FFBranchOperatingHour> operatingHours)
        {
            bool success = false;
            if (operatingHours != null && operatingHours.Count() > 0)
            {
                OperatingHours = operatingHours;
                success = true;
            }
            return success;
        }

        /// <summary>
        /// Removes negative counts and days whose weekday is marked as a day off, then sorts newest
        /// first. The lookup compares Day with the System.DayOfWeek number (Sunday = 0), and
        /// SingleOrDefault throws if two entries share a Day; a weekday with no entry counts as a
        /// day off. Without operating hours, nothing is removed but the list is still sorted.
        /// </summary>
        bool FilterCountData()
        {
            bool success = false;
            if (CountData != null && CountData.Count() > 0)
            {
                if ((OperatingHours != null) && (OperatingHours.Count() > 0))
                {
                    for (int i = 0; i < CountData.Count(); i++ )
                    {
                        if (CountData[i].AverageValue < 0 ||
                            OperatingHours.SingleOrDefault(x => x.Day == ((int)DateTimeModule.ConvertToDateTime(CountData[i].Date).DayOfWeek))?.isDayOff != false)
                        {
                            CountData.RemoveAt(i);
                            // Step back so the element that shifted into slot i is checked on the
                            // next pass instead of being skipped.
                            i--;
                        }
                    }
                }
                
                CountData = CountData.OrderByDescending(data => data.Date).ToList();
                // If every row was removed this returns false, which makes ProcessCountData fail.
                success = CountData.Count() > 0;
            }
            return success;
        }

        public bool ProcessCountData()
        {
            bool success = false;
            // FilterCountData runs inside this condition, so it filters and re-sorts CountData
            // even when the TotalPredictions check after it then fails.
            if (CountData != null &&
                CountData.Count() > 0 &&
                FilterCountData() &&
                TotalPredictions > 0)
            {
                if (FeatureData != null)
                {
                    FeatureData.Clear();
                }
                else
                {
                    FeatureData = new List<DailyBranchFeatureData>();
                }

                for (int i = 0; i < CountData.Count(); i++)
                {
                    DailyBranchFeatureData data = new DailyBranchFeatureData();
                    DateTime date = DateTimeModule.ConvertToDateTime(CountData[i].Date);

                    // Date is epoch seconds and is kept as the row's timestamp, while the calendar
                    // fields below are zero-based; for example the 15th of March gives DayOfMonth
                    // 14 and MonthOfYear 2.
                    data.EpochClock = CountData[i].Date;
                    data.DayOfWeek = DateTimeModule.GetDayOfWeek(date);
                    data.DayOfMonth = (ushort)(date.Day - 1);
                    data.DayOfYear = (ushort)(date.DayOfYear - 1);
                    data.WeekOfMonth = DateTimeModule.GetWeekOfMonth(date);
                    data.WeekOfYear = DateTimeModule.GetWeekOfYear(date);
                    data.MonthOfYear = (ushort)(date.Month - 1);
                    data.QuarterOfYear = DateTimeModule.GetQuarterOfYear(date);
                    data.Year = (ushort)(date.Year);
                    // These flags rely on GetDayOfWeek numbering Sunday as 0 through Saturday as
                    // 6.
                    data.IsSunday = (data.DayOfWeek == 0 ? true : false);
                    data.IsMonday = (data.DayOfWeek == 1 ? true : false);
                    data.IsTuesday = (data.DayOfWeek == 2 ? true : false);
                    data.IsWednesday = (data.DayOfWeek == 3 ? true : false);
                    data.IsThursday = (data.DayOfWeek == 4 ? true : false);
                    data.IsFriday = (data.DayOfWeek == 5 ? true : false);
                    data.IsSaturday = (data.DayOfWeek == 6 ? true : false);
                    data.Count = CountData[i].AverageValue;

                    FeatureData.Add(data);
                }

                FeatureData = FeatureData.OrderByDescending(data => data.EpochClock).ToList();

                // After the descending sort this is the newest historical row; its count becomes
                // the placeholder label of every predicted row.
                DailyBranchFeatureData lastFeatureData = FeatureData.FirstOrDefault();

                for (int i = 0; i < TotalPredictions; i++)
                {
                    DailyBranchFeatureData data = new DailyBranchFeatureData();
                    // Day i of the forecast: with i = 2 this adds 172800 seconds, two days after
                    // StartDateTime, keeping its time of day.
                    DateTime date = StartDateTime.AddSeconds(i * DateTimeModule.CONSTANTS.SECONDS_PER_DAY);

                    data.EpochClock = DateTimeModule.ConvertToEpochClock(date);
                    data.DayOfWeek = DateTimeModule.GetDayOfWeek(date);
                    data.DayOfMonth = (ushort)(date.Day - 1);
                    data.DayOfYear = (ushort)(date.DayOfYear - 1);
                    data.WeekOfMonth = DateTimeModule.GetWeekOfMonth(date);
                    data.WeekOfYear = DateTimeModule.GetWeekOfYear(date);
                    data.MonthOfYear = (ushort)(date.Month - 1);
                    data.QuarterOfYear = DateTimeModule.GetQuarterOfYear(date);
                    data.Year = (ushort)(date.Year);
                    data.IsSunday = (data.DayOfWeek == 0 ? true : false);
                    data.IsMonday = (data.DayOfWeek == 1 ? true : false);
                    data.IsTuesday = (data.DayOfWeek == 2 ? true : false);
                    data.IsWednesday = (data.DayOfWeek == 3 ? true : false);
                    data.IsThursday = (data.DayOfWeek == 4 ? true : false);
                    data.IsFriday = (data.DayOfWeek == 5 ? true : false);
                    data.IsSaturday = (data.DayOfWeek == 6 ? true : false);
                    data.Count = lastFeatureData.Count;

                    // Inserting at the front reverses the loop order, so index 0 ends as the
                    // latest predicted day (StartDateTime plus TotalPredictions - 1 days) and
                    // StartDateTime itself sits at index TotalPredictions - 1.
                    FeatureData.Insert(0, data);
                }

                List<List<uint>> historicalCounts = new List<List<uint>>();

                for (int currData = 0; currData < FeatureData.Count(); currData++)
                {
                    historicalCounts.Add(new List<uint>());
                    for (int currHistoricalCount = 0;
                        currHistoricalCount < MAX_HISTORICAL_COUNTS;
                        currHistoricalCount++)
                    {
                        // Lag k of row r is the count k+1 rows older, FeatureData[r+k+1]; past the
                        // end of the list it falls back to the oldest row's count. With 5 rows and
                        // r = 3, lag 0 reads row 4 (5-3-0 = 2 > 1) and lag 1 onwards reads the
                        // last row. Prediction rows also take lags from the rows after them, which
                        // may be other prediction rows.
                        historicalCounts[currData].Add(FeatureData.Count() - currData - currHistoricalCount > 1 ? FeatureData[currData + currHistoricalCount + 1].Count : FeatureData.LastOrDefault().Count);
                    }
                }

                // Pairs each lag index with its score so the index survives the sort below.
                List<Tuple<int, float>> fTestScores = new List<Tuple<int, float>>();

                for (int currHistoricalCount = 0; currHistoricalCount < MAX_HISTORICAL_COUNTS; currHistoricalCount++)
                {
                    List<float> x = new List<float>();
                    List<float> y = new List<float>();

                    // Only history rows supply x and y, so the placeholder counts of predicted
                    // rows do not affect the scores.
                    for (int currData = TotalPredictions; currData < FeatureData.Count(); currData++)
                    {
                        x.Add(FeatureData[currData].Count);
                        y.Add(historicalCounts[currData][currHistoricalCount]);
                    }
                    fTestScores.Add(new Tuple<int, float>(currHistoricalCount, ArithmeticModule.GetFTestScore(x, y)));
                }

                // Highest score first. The first FINAL_HISTORICAL_COUNTS entries choose which lag
                // positions every row keeps, stored in score order rather than lag order.
                fTestScores = fTestScores.OrderByDescending(a => a.Item2).ToList();

                for (int i = 0; i < FeatureData.Count(); i++)
                {
                    FeatureData[i].HistoricalCounts.Clear();
                    for (int j = 0; j < FINAL_HISTORICAL_COUNTS; j++)
                    {
                        // Training and prediction rows use the same chosen lag indices, so the
                        // feature columns line up between GetTrainData and GetPredictionData.
                        FeatureData[i].HistoricalCounts.Add(historicalCounts[i][fTestScores[j].Item1]);
                    }
                }

                success = true;
            }
            return success;
        }

        /// <summary>
        /// Returns an empty list unless processing left at least one history row beyond the
        /// prediction rows; values come back newest day first.
        /// </summary>
        public List<UInt64> GetPredictionEpochClock()
        {
            List<UInt64> epochClocks = new List<UInt64>();
            if (FeatureData != null && FeatureData.Count() > 0 && TotalPredictions > 0  && FeatureData.Count() > TotalPredictions)
            {
                for (int i = 0; i < TotalPredictions; i++)
                {
                    epochClocks.Add(FeatureData[i].EpochClock);
                }
            }
            return epochClocks;
        }

        public List<DateTime> GetPredictionDateTime()
        {
            List<DateTime> dateTimes = new List<DateTime>();

            if (FeatureData != null && FeatureData.Count() > 0 && TotalPredictions > 0 && FeatureData.Count() > TotalPredictions)
            {
                for (int i = 0; i < TotalPredictions; i++)
                {
                    dateTimes.Add(DateTimeModule.ConvertToDateTime(FeatureData[i].EpochClock));
                }
            }

            return dateTimes;
        }

        /// <summary>
        /// Each row holds 11 calendar values, with only the Friday, Saturday and Sunday flags among
        /// the weekday flags, followed by the chosen lag counts. GetPredictionData must keep this
        /// exact column order.
        /// </summary>
        public List<List<float>> GetTrainData()
        {
            List<List<float>> trainData = new List<List<float>>();

            if (FeatureData != null && FeatureData.Count() > 0 && TotalPredictions > 0 && FeatureData.Count() > TotalPredictions)
            {
                for (int i = TotalPredictions; i < FeatureData.Count(); i++)
                {
                    List<float> data = new List<float>();

                    data.Add(FeatureData[i].DayOfWeek);
                    data.Add(FeatureData[i].DayOfMonth);
                    data.Add(FeatureData[i].DayOfYear);
                    data.Add(FeatureData[i].WeekOfMonth);
                    data.Add(FeatureData[i].WeekOfYear);
                    data.Add(FeatureData[i].MonthOfYear);
                    data.Add(FeatureData[i].QuarterOfYear);
                    data.Add(FeatureData[i].Year);
                    data.Add((FeatureData[i].IsFriday) ? 1 : 0);
                    data.Add((FeatureData[i].IsSaturday) ? 1 : 0);
                    data.Add((FeatureData[i].IsSunday) ? 1 : 0);

                    for (int histIdx = 0; histIdx < FeatureData[i].HistoricalCounts.Count(); histIdx++)
                    {
                        data.Add(FeatureData[i].HistoricalCounts[histIdx]);
                    }

                    trainData.Add(data);
                }
            }
            return trainData;
        }

        /// <summary>
        /// Unlike the other getters this has no TotalPredictions check; the loop bounds alone give
        /// an empty list when no history rows exist, and row order matches GetTrainData.
        /// </summary>
        public List<float> GetTrainLabels()
        {
            List<float> labels = new List<float>();
            if (FeatureData != null && FeatureData.Count() > 0)
            {
                for (int i = TotalPredictions; i < FeatureData.Count(); i++)
                {
                    labels.Add(FeatureData[i].Count);
                }

            }
            return labels;
        }

        /// <summary>
        /// Built from the first TotalPredictions rows, newest predicted day first, in the same
        /// order as GetPredictionDateTime.
        /// </summary>
        public List<List<float>> GetPredictionData()
        {
            List<List<float>> predictionData = new List<List<float>>();

            if (FeatureData != null && FeatureData.Count() > 0 && TotalPredictions > 0 && FeatureData.Count() > TotalPredictions)
            {
                for (int i = 0; i < TotalPredictions; i++)
                {
                    List<float> data = new List<float>();

                    data.Add(FeatureData[i].DayOfWeek);
                    data.Add(FeatureData[i].DayOfMonth);
                    data.Add(FeatureData[i].DayOfYear);
                    data.Add(FeatureData[i].WeekOfMonth);
                    data.Add(FeatureData[i].WeekOfYear);
                    data.Add(FeatureData[i].MonthOfYear);
                    data.Add(FeatureData[i].QuarterOfYear);
                    data.Add(FeatureData[i].Year);
                    data.Add((FeatureData[i].IsFriday) ? 1 : 0);
                    data.Add((FeatureData[i].IsSaturday) ? 1 : 0);
                    data.Add((FeatureData[i].IsSunday) ? 1 : 0);

                    for (int histIdx = 0; histIdx < FeatureData[i].HistoricalCounts.Count(); histIdx++)
                    {
                        data.Add(FeatureData[i].HistoricalCounts[histIdx]);
                    }

                    predictionData.Add(data);
                }
            }
            return predictionData;
        }

        /// <summary>
        /// These values are the placeholder counts copied from the newest historical day, not
        /// observed data.
        /// </summary>
        public List<float> GetPredictionLabels()
        {
            List<float> labels = new List<float>();

            if (FeatureData != null && FeatureData.Count() > 0 && TotalPredictions > 0 && FeatureData.Count() > TotalPredictions)
            {
                for (int i = 0; i < TotalPredictions; i++)
                {
                    labels.Add(FeatureData[i].Count);
                }

            }
            return labels;
        }
    }
}
