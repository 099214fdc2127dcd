using System;
using System.Collections.Generic;
using System.Linq;
using MathNet.Numerics.Distributions;
using MathNet.Numerics.Statistics;

namespace PredictiveAnalytics.Modules
{
    /// <summary>
    /// Numeric helpers shared by the analyzers. Empty or invalid input returns 0 rather than
    /// throwing.
    /// </summary>
    static class ArithmeticModule
    {
        public static float GetRange(List<uint> list)
        {
            if (list != null && list.Count() > 0)
            {
                // This sorts the caller's list in place as a side effect.
                list.Sort();
                // The subtraction is done in uint; it cannot go negative because the list is
                // sorted ascending.
                return (float)(list.LastOrDefault() - list.FirstOrDefault()); // Range = Largest number - Smallest number 
            }
            else
            {
                return 0;
            }
        }

        public static float GetMean(List<float> list)
        {
            double output = Statistics.Mean(list);
            // The library returns NaN for empty input, and that case is mapped to 0.
            return Double.IsNaN(output) ? 0 : (float)output;
        }

        public static float GetMedian(List<float> list)
        {
            double output = Statistics.Median(list);
            return Double.IsNaN(output) ? 0 : (float)output;
        }
        
        public static float GetInterquartileRange(List<float> list)
        {
            double output = Statistics.InterquartileRange(list);
            return Double.IsNaN(output) ? 0 : (float)output;
        }
        
        public static float GetStandardDeviation(List<float> list)
        {
            double output = Statistics.StandardDeviation(list);
            return Double.IsNaN(output) ? 0 : (float)output;
        }

        public static float GetMarginOfError(float[] values, float confidenceLevel)
        {
            if (values != null && values.Count() > 1 && confidenceLevel >= 0 && confidenceLevel <= 1)
            {
                // For a two-sided interval the upper percentile is used: a confidence of 0.95
                // gives p = 0.975.
                double p = (confidenceLevel + 1d) / 2; // p is an upper percentile of student distribution
                // The standard error divides by sqrt(n). At least two values are needed so that
                // n-1 degrees of freedom is positive.
                return (float)(StudentT.InvCDF(0, 1, values.Count() - 1, p) * (Statistics.StandardDeviation(values) / Math.Sqrt(values.Count())));
            }
            return 0;
        }

        /// <summary>
        /// Calculates sum of squares of the input values. e.g. 1^2 + 4^2 + 5^2
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static float GetSumOfSquares(List<float> list)
        {
            if (list != null && list.Count() > 0)
            {
                float output = 0;
                for (int i = 0; i < list.Count(); i++)
                {
                    output += list[i] * list[i];
                }
                return output;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Calculates F test score of two input lists
        /// </summary>
        /// <param name="firstList"></param>
        /// <param name="secondList"></param>
        /// <returns></returns>
        public static float GetFTestScore(List<float> firstList, List<float> secondList)
        {
            if (firstList != null && secondList != null && firstList.Count() > 0 && secondList.Count() > 0)
            {
                float averageFirst = GetMean(firstList);
                float averageSecond = GetMean(secondList);
                float r = 0;
                for (int i = 0; i < firstList.Count(); i++)
                {
                    // This indexes secondList by firstList's length, so secondList must be at
                    // least as long.
                    r += (firstList[i] - averageFirst) * (secondList[i] - averageSecond);
                }
                // The means are subtracted in both the numerator and the centred sums of squares
                // in the denominator.
                r = r / (float)Math.Sqrt(GetSumOfSquares(firstList.Select(x => x - averageFirst).ToList()) * GetSumOfSquares(secondList.Select(x => x - averageSecond).ToList())); // Correlation coefficient
                // This equals r²/(1-r²). For example, r = 0.5 gives 0.25/0.75 ≈ 0.333. At r = ±1
                // it divides by zero and gives infinity.
                return r * r / (1 - r * r); // F distribution
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Calculates normalized cross correlation score for two input lists
        /// </summary>
        /// <param name="firstList"></param>
        /// <param name="secondList"></param>
        /// <returns></returns>
        public static float GetCrossCorrelationScore(List<float> firstList, List<float> secondList)
        {
            if (firstList != null && secondList != null && firstList.Count() == secondList.Count() && firstList.Count() > 0)
            {
                float output = 0;
                float r = 0; //Numerator
                for (int j = 0; j < firstList.Count(); j++)
                {
                    r += firstList[j] * secondList[j];
                }

                // If either list is all zeros, this computes 0/0 and returns NaN.
                output = (float)(r / Math.Sqrt(GetSumOfSquares(firstList) * GetSumOfSquares(secondList)));

                return output;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Calculates Symmetric Mean Absolute Percentage Error (SMAPE) of two input lists
        /// </summary>
        /// <param name="firstList"></param>
        /// <param name="secondList"></param>
        /// <returns></returns>
        public static float GetSMAPE(List<float> firstList, List<float> secondList)
        {
            if (firstList != null && secondList != null && firstList.Count() == secondList.Count() && firstList.Count() > 0)
            {
                float output = 0;
                for (int i = 0; i < firstList.Count(); ++i)
                {
                    // When both values are 0 at the same position, this term is NaN and makes the
                    // whole result NaN. Example: 100 vs 80 gives 2×20/180 ≈ 0.222.
                    output += 2 * (Math.Abs(firstList[i] - secondList[i])) / (Math.Abs(firstList[i]) + Math.Abs(secondList[i]));
                }
                // The result is a percentage between 0 and 200. For example, the single pair above
                // gives about 22.2.
                return (output * 100) / firstList.Count();
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Calculates Root Mean Square Error (RMSE) of two input lists
        /// </summary>
        /// <param name="firstList"></param>
        /// <param name="secondList"></param>
        /// <returns></returns>
        public static float GetRMSE(List<float> firstList, List<float> secondList)
        {
            if (firstList != null && secondList != null && firstList.Count() == secondList.Count() && firstList.Count() > 0)
            {
                float output = 0;
                for (int i = 0; i < firstList.Count(); ++i)
                {
                    output += (float)Math.Pow(firstList[i] - secondList[i], 2);
                }
                // Example: errors of 3 and 4 give sqrt((9+16)/2) ≈ 3.54.
                return (float)Math.Sqrt(output / firstList.Count());
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Converts DateTime to Unix Timestamp
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static long ConvertToTimestamp(DateTime value)
        {
            // 621355968000000000 is the tick count at 1970-01-01. The value's Kind is ignored, so
            // a local time is treated as UTC.
            long epoch = (value.Ticks - 621355968000000000) / 10000000;
            return epoch;
        }

        /// <summary>
        /// Returns a DateTime with Kind Unspecified, measured from the 1970 epoch.
        /// </summary>
        public static DateTime ConvertToDateTime(long timestamp)
        {
            DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            try
            {
                dtDateTime = dtDateTime.AddSeconds(Convert.ToDouble(timestamp));
            }
            catch (Exception)
            {
                // If the timestamp is too large to add as seconds, it is retried as milliseconds.
                dtDateTime = dtDateTime.AddMilliseconds(Convert.ToDouble(timestamp));
            }
            return dtDateTime;
        }
    }
}
