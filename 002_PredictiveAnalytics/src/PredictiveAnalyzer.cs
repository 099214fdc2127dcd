using System.Collections.Generic;
using System.Linq;
using XGBoost;
using PredictiveAnalytics.Features;
using PredictiveAnalytics.Modules;
using System;

namespace PredictiveAnalytics
{
    /// <summary>
    /// This class is to perform predictive analytics on footfall data
    /// </summary>
    public class PredictiveAnalyzer
    {
        /// <summary>
        /// This constant indicates the threshold of strong stationary
        /// </summary>
        private const float STATIONARY_SCORE_THRESHOLD = 0.1F;
        /// <summary>
        /// This constant indicates the total number of fold for cross validation
        /// </summary>
        private const int TOTAL_FOLDS = 5;
        /// <summary>
        /// This constant indicates the total number of scores on each fold
        /// </summary>
        private const int SCORES_PER_FOLD = 1;

        /// <summary>
        /// This is used to extract features of required daily datasets
        /// </summary>
        private DailyBranchFeatureExtractor DailyBranchFeatureExtractor;

        /// <summary>
        /// This is used to extract features of required hourly datasets
        /// </summary>
        private HourlyCounterFeatureExtractor HourlyCounterFeatureExtractor;

        /// <summary>
        /// This object is the regression model used for predictions
        /// </summary>
        private XGBClassifier Classifier;

        /// <summary>
        /// Constructor
        /// </summary>
        public PredictiveAnalyzer(int totalPredictions = 1)
        {
            // Each extractor starts with the constructor's prediction count. Every Predict call
            // resets it through SetTotalPredictions before extracting.
            DailyBranchFeatureExtractor = new DailyBranchFeatureExtractor(totalPredictions);
            HourlyCounterFeatureExtractor = new HourlyCounterFeatureExtractor(totalPredictions);
            // One regressor instance is shared by cross-validation and the final predictions, so
            // each Fit replaces the previous model.
            Classifier = new XGBClassifier(5, 0.3f, 50, true, "reg:linear",
            8, 0f, 1, 0, 1f, 1f, 1f,
            0f, 1f, 1f, 0.5f, 0, float.NaN, 0f);
        }

        /// <summary>
        /// This method is to perform cross validation
        /// </summary>
        /// <param name="data">Features data for training process</param>
        /// <param name="labels">Labels data for training process</param>
        /// <param name="totalFolds">Total number of fold for cross validation</param>
        /// <return>False if any fold is not stationary, else true</return>
        private bool PerformCrossValidation(List<List<float>> data, List<float> labels, int totalFolds, int SMAPE_WindowSize, int RMSE_WindowSize, ref double RMSE_Threshold, ref double SMAPE_Threshold)
        {
            // The flag starts true and only a fold that exceeds the score threshold clears it.
            // With no data, or no folds, it stays true and both thresholds are left unchanged.
            bool isStationary = true;
            if (data != null && data.Count() > 0 && totalFolds > 0)
            {
                // Integer division leaves remainder rows that never form a validation fold and are
                // always used for training. For example, 23 rows in 5 folds gives segments of 4,
                // so rows 20 to 22 are train-only.
                int totalPerSegment = data.Count() / totalFolds;
                List<float> smapeScores = new List<float>();
                List<float> rmseScores = new List<float>();
                for (int index = 0; index < totalFolds; index++)
                {
                    int position = index * totalPerSegment;
                    // The training set is every row outside the current contiguous segment. Labels
                    // are sliced identically, so data and labels must be index-aligned.
                    List<List<float>> trainData = data.Take(position).Concat(data.Skip(position + totalPerSegment)).ToList();
                    List<float> trainLabels = labels.Take(position).Concat(labels.Skip(position + totalPerSegment)).ToList();
                    List<List<float>> cvData = data.Skip(position).Take(totalPerSegment).ToList();
                    List<float> cvLabels = labels.Skip(position).Take(totalPerSegment).ToList();

                    // The fold's mean divided by its standard deviation is compared with
                    // STATIONARY_SCORE_THRESHOLD. Any single fold above it makes the whole result
                    // false.
                    if (ArithmeticModule.GetMean(cvLabels) / ArithmeticModule.GetStandardDeviation(cvLabels) > STATIONARY_SCORE_THRESHOLD)
                    {
                        isStationary = false;
                    }

                    // Refitting here discards any earlier model, so callers must fit again on the
                    // full data after this method returns.
                    Classifier.Fit(trainData.Select(datum => datum.ToArray()).ToArray(), trainLabels.ToArray());
                    List<float> cvPredList = Classifier.PredictRaw(cvData.Select(datum => datum.ToArray()).ToArray()).ToList();

                    List<float> rmseList = new List<float>();
                    // A fold shorter than or equal to the window yields no windows. It then
                    // contributes no score to the threshold.
                    for (int rmseIndex = 0; rmseIndex < cvPredList.Count() - RMSE_WindowSize; rmseIndex++)
                    {
                        rmseList.Add(ArithmeticModule.GetRMSE(cvPredList.GetRange(rmseIndex, RMSE_WindowSize), cvLabels.GetRange(rmseIndex, RMSE_WindowSize)));
                    }
                    // The list is sorted descending so the first SCORES_PER_FOLD entries are the
                    // worst windows. With SCORES_PER_FOLD at 1, each fold contributes only its
                    // maximum.
                    rmseList = rmseList.OrderByDescending(value => value).ToList();
                    // This caps the count at the number of windows that actually exist in a short
                    // fold.
                    int totalScoresBasedOnFold = rmseList.Count() > SCORES_PER_FOLD ? SCORES_PER_FOLD : rmseList.Count();
                    for (int scoreIndex = 0; scoreIndex < totalScoresBasedOnFold; scoreIndex++)
                    {
                        rmseScores.Add(rmseList[scoreIndex]);
                    }

                    List<float> smapeList = new List<float>();
                    for (int smapeIndex = 0; smapeIndex < cvPredList.Count() - SMAPE_WindowSize; smapeIndex++)
                    {
                        smapeList.Add(ArithmeticModule.GetSMAPE(cvPredList.GetRange(smapeIndex, SMAPE_WindowSize), cvLabels.GetRange(smapeIndex, SMAPE_WindowSize)));
                    }
                    smapeList = smapeList.OrderByDescending(value => value).ToList();
                    totalScoresBasedOnFold = smapeList.Count() > SCORES_PER_FOLD ? SCORES_PER_FOLD : smapeList.Count();
                    for (int scoreIndex = 0; scoreIndex < totalScoresBasedOnFold; scoreIndex++)
                    {
                        smapeScores.Add(smapeList[scoreIndex]);
                    }
                }

                // Each threshold is the mean of the per-fold worst scores. For example, fold
                // maxima of 4, 6, 5, 5 and 5 give 5.
                RMSE_Threshold = ArithmeticModule.GetMean(rmseScores);
                SMAPE_Threshold = ArithmeticModule.GetMean(smapeScores);
            }
            return isStationary;
        }

        /// <summary>
        /// This method is to predict count mixes based on required data and options provided
        /// </summary>
        /// <param name="countData">Daily count data which is to be used for training process</param>
        /// <param name="operatingHours">Operating hours of the branch</param>
        /// <param name="startDateTime">Start date and time of the predictions</param>
        /// <param name="totalPredictions">Total number of predictions</param>
        /// <param name="windowSize">Window size for cross validation scores</param>
        /// <param name="branchID">Branch ID</param>
        /// <param name="rmseThreshold">RMSE value to evaluate window scores</param>
        /// <param name="smapeThreshold">SMAPE value to evaluate window scores</param>
        /// <returns>A list of predicted counts with their date and time, else empty list if failed</returns>
        public List<BranchDailyAverageViewModel> PredictDailyBranch(List<BranchDailyAverageViewModel> countData, List<FFBranchOperatingHour> operatingHours, DateTime startDateTime, int totalPredictions, int windowSize,
            long branchID, ref double rmseThreshold, ref double smapeThreshold)
        {
            // The result stays empty on any failed step: empty input, a rejected setter, failed
            // processing, or empty features or predictions.
            List<BranchDailyAverageViewModel> predictions = new List<BranchDailyAverageViewModel>();
            if (countData != null && countData.Count() > 0)
            {
                DailyBranchFeatureExtractor.SetStartDateTime(startDateTime);
                DailyBranchFeatureExtractor.SetTotalPredictions(totalPredictions);

                // Short-circuit order matters here. Operating hours and processing are attempted
                // only once count data has been accepted.
                if (DailyBranchFeatureExtractor.SetCountData(countData) && DailyBranchFeatureExtractor.SetOperatingHours(operatingHours) && DailyBranchFeatureExtractor.ProcessCountData())
                {
                    List<List<float>> trainingData = DailyBranchFeatureExtractor.GetTrainData();
                    List<float> trainingLabels = DailyBranchFeatureExtractor.GetTrainLabels();
                    List<List<float>> predictionData = DailyBranchFeatureExtractor.GetPredictionData();
                    if (trainingData != null && trainingData.Count() > 0 && trainingLabels != null && trainingLabels.Count() > 0 && predictionData != null && predictionData.Count() > 0)
                    {
                        // Its stationarity result is not used here. Only the thresholds written
                        // back through ref matter to callers.
                        PerformCrossValidation(trainingData, trainingLabels, TOTAL_FOLDS, windowSize, windowSize, ref rmseThreshold, ref smapeThreshold);
                        // This final fit on all training rows must come after cross-validation,
                        // because cross-validation leaves the classifier fitted on a partial fold
                        // set.
                        Classifier.Fit(trainingData.Select(data => data.ToArray()).ToArray(), trainingLabels.ToArray());
                        float[] labels = Classifier.PredictRaw(predictionData.Select(data => data.ToArray()).ToArray());
                        if (labels != null && labels.Count() > 0)
                        {
                            List<ulong> epochClockList = DailyBranchFeatureExtractor.GetPredictionEpochClock();
                            for (int index = 0; index < labels.Count(); index++)
                            {
                                BranchDailyAverageViewModel prediction = new BranchDailyAverageViewModel();
                                prediction.BranchID = branchID;
                                // Predicted labels and epoch timestamps are paired by position, so
                                // the extractor must return them in the same order.
                                prediction.Date = epochClockList[index];
                                // This expects at most one operating-hour entry per weekday;
                                // SingleOrDefault throws when there are duplicates. A day off,
                                // or a weekday with no entry, forces zero whatever the model
                                // predicted.
                                if (DailyBranchFeatureExtractor.OperatingHours != null && DailyBranchFeatureExtractor.OperatingHours.SingleOrDefault(time => time.Day == (int)DateTimeModule.ConvertToDateTime(epochClockList[index]).DayOfWeek)?.isDayOff != false)
                                {
                                    prediction.AverageValue = 0;
                                }
                                else
                                {
                                    // Negative regression output is clamped to 0 before the uint
                                    // cast, which keeps it from wrapping.
                                    prediction.AverageValue = (uint)(labels[index] > 0 ? labels[index] : 0);
                                }
                                predictions.Add(prediction);
                            }
                            //Order by data time
                            predictions = predictions.OrderBy(data => data.Date).ToList();
                        }
                    }
                }
            }
            return predictions;
        }

        /// <summary>
        /// This method is to predict counter hourly footfall based on required data and options provided
        /// </summary>
        /// <param name="countData">Hourly count data which is to be used for training process</param>
        /// <param name="operatingHours">Operating hours of the branch</param>
        /// <param name="startDateTime">Start date and time of the predictions</param>
        /// <param name="totalPredictions">Total number of predictions</param>
        /// <param name="windowSize">Window size for cross validation scores</param>
        /// <param name="counterID">Counter ID</param>
        /// <param name="rmseThreshold">RMSE value to evaluate window scores</param>
        /// <param name="smapeThreshold">SMAPE value to evaluate window scores</param>
        /// <returns>A list of predicted counts with their date and time, else empty list if failed</returns>
        public List<CounterHourlyAverageViewModel> PredictHourlyCounter(List<CounterHourlyAverageViewModel> countData, List<FFBranchOperatingHour> operatingHours, DateTime startDateTime, int totalPredictions, int windowSize,
            long counterID, ref double rmseThreshold, ref double smapeThreshold)
        {
            // As with the daily forecast, the result stays empty whenever any step fails.
            List<CounterHourlyAverageViewModel> predictions = new List<CounterHourlyAverageViewModel>();
            if (countData != null && countData.Count() > 0)
            {
                HourlyCounterFeatureExtractor.SetStartDateTime(startDateTime);
                HourlyCounterFeatureExtractor.SetTotalPredictions(totalPredictions);

                if (HourlyCounterFeatureExtractor.SetCountData(countData) && HourlyCounterFeatureExtractor.SetOperatingHours(operatingHours) && HourlyCounterFeatureExtractor.ProcessCountData())
                {
                    List<List<float>> trainingData = HourlyCounterFeatureExtractor.GetTrainData();
                    List<float> trainingLabels = HourlyCounterFeatureExtractor.GetTrainLabels();
                    List<List<float>> predictionData = HourlyCounterFeatureExtractor.GetPredictionData();
                    if (trainingData != null && trainingData.Count() > 0 && trainingLabels != null && trainingLabels.Count() > 0 && predictionData != null && predictionData.Count() > 0)
                    {
                        // The same shared classifier is used, so cross-validation must run before
                        // the final fit on all data.
                        PerformCrossValidation(trainingData, trainingLabels, TOTAL_FOLDS, windowSize, windowSize, ref rmseThreshold, ref smapeThreshold);
                        Classifier.Fit(trainingData.Select(data => data.ToArray()).ToArray(), trainingLabels.ToArray());
                        float[] labels = Classifier.PredictRaw(predictionData.Select(data => data.ToArray()).ToArray());
                        if (labels != null && labels.Count() > 0)
                        {
                            // Timestamps are paired with labels by index, which is also why
                            // sorting waits until all predictions are built.
                            List<DateTime> dateTimeList = HourlyCounterFeatureExtractor.GetPredictionDateTime();
                            for (int index = 0; index < labels.Count(); index++)
                            {
                                // An hour is treated as closed unless it is shown to fall within
                                // the day's opening hours.
                                bool isClosed = true;
                                if (HourlyCounterFeatureExtractor.OperatingHours != null)
                                {
                                    FFBranchOperatingHour dayOpeningHour = HourlyCounterFeatureExtractor.OperatingHours.SingleOrDefault(time => time.Day == (int)dateTimeList[index].DayOfWeek);
                                    if (dayOpeningHour != null && !dayOpeningHour.isDayOff)
                                    {
                                        // Only the opening hour is compared, so any slot in the
                                        // starting hour counts as open.
                                        if (dateTimeList[index].Hour >= dayOpeningHour.StartTime.Hour)
                                        {
                                            // The closing hour counts as open only for slots
                                            // starting before the closing minute. For example,
                                            // with an end time of 21:30, a 21:00 slot is open and
                                            // a 22:00 slot is closed.
                                            if (dateTimeList[index].Hour < dayOpeningHour.EndTime.Hour || (dateTimeList[index].Hour == dayOpeningHour.EndTime.Hour && dateTimeList[index].Minute < dayOpeningHour.EndTime.Minute))
                                            {
                                                isClosed = false;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Without operating hours, every hour is treated as open.
                                    isClosed = false;
                                }
                                CounterHourlyAverageViewModel prediction = new CounterHourlyAverageViewModel();
                                prediction.CameraID = counterID;
                                prediction.ValueDateTime = dateTimeList[index];
                                if (isClosed)
                                {
                                    prediction.AverageValue = 0;
                                }
                                else
                                {
                                    // Negative output is clamped to 0 before the unsigned cast.
                                    prediction.AverageValue = (uint)(labels[index] > 0 ? labels[index] : 0);
                                }
                                predictions.Add(prediction);
                            }
                            //Order by data time
                            predictions = predictions.OrderBy(data => data.ValueDateTime).ToList();
                        }
                    }
                }
            }
            return predictions;
        }

        /// <summary>
        /// This method is to calculate confidence intervals based on required data and options provided
        /// </summary>
        /// <param name="predictions">Prediction values</param>
        /// <param name="confidenceLevel">Confidence level</param>
        /// <returns>A list of confidence intervals with their date and time, else empty list if failed</returns>
        public List<string> CalculateConfidenceIntervals(List<uint> predictions, float confidenceLevel)
        {
            // Every entry is the string "lower,upper", in the same order as the input. An empty or
            // null input gives an empty list.
            List<string> confidenceIntervals = new List<string>();
            if (predictions != null && predictions.Count() > 0)
            {
                // The confidence level is given as a percentage and converted to a fraction, so 95
                // becomes 0.95. A single margin is applied to every value.
                uint marginOfError = (uint)ArithmeticModule.GetMarginOfError(predictions.Select(value => (float)value).ToArray(), (confidenceLevel / 100));
                for (int index = 0; index < predictions.Count(); index++)
                {
                    // Subtracting a uint from an int produces a long, so the difference can go
                    // negative and is caught by the >= 0 check. For example, a value of 10 with a
                    // margin of 15 gives "0,25".
                    int value = (int)predictions[index];
                    confidenceIntervals.Add(((value - marginOfError) >= 0 ? (value - marginOfError) : 0) + "," + ((value + marginOfError) >= 0 ? (value + marginOfError) : 0));
                }
            }
            return confidenceIntervals;
        }
    }
}
