using System.Collections.Generic;
using System.Linq;
using PredictiveAnalytics.Modules;

namespace PredictiveAnalytics
{
    /// <summary>
    /// This class is to detect abnormal situations based on RMSE and SMAPE
    /// </summary>
    public class AbnormalFootfallDetector
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AbnormalFootfallDetector()
        {
        }

        /// <summary>
        /// This method is to detect abnormal situations based on RMSE and SMAPE
        /// </summary>
        /// <param name="actualCountData">List of actual footfall</param>
        /// <param name="predictedCountData">List of predicted footfall</param>
        /// <param name="windowSize">Window size</param>
        /// <param name="rmseThreshold">RMSE Threshold</param>
        /// <param name="smapeThreshold">SMAPE Threshold</param>
        /// <returns>Percentage of abnormal situations</returns>
        public double DetectFootfallAnomaly(List<uint> actualCountData, List<uint> predictedCountData, int windowSize, double rmseThreshold, double smapeThreshold)
        {
            // Inputs must be non-empty, equal in length, and windowSize must lie between 1 and the
            // series length. Otherwise the result is 0 rather than an exception.
            if (actualCountData != null && actualCountData.Count() > 0 && predictedCountData != null && predictedCountData.Count() > 0 && actualCountData.Count() == predictedCountData.Count() && windowSize > 0 && windowSize <= actualCountData.Count())
            {
                // Window starts run from 0 to Count - windowSize. For example, 10 points with
                // a window of 3 give 8 windows.
                int totalWindows = actualCountData.Count() - windowSize + 1;
                int totalPassed = 0;
                // Counts are widened to float because the ArithmeticModule error functions take
                // float lists.
                List<float> actualData = actualCountData.Select(i => (float)i).ToList();
                List<float> predictedData = predictedCountData.Select(i => (float)i).ToList();
                for (int index = 0; index < totalWindows; index++)
                {
                    float rmse = ArithmeticModule.GetRMSE(actualData.GetRange(index, windowSize), predictedData.GetRange(index, windowSize));
                    float smape = ArithmeticModule.GetSMAPE(actualData.GetRange(index, windowSize), predictedData.GetRange(index, windowSize));
                    // A window counts as abnormal when either metric alone exceeds its threshold.
                    // Both do not have to.
                    if (rmse > rmseThreshold || smape > smapeThreshold)
                    {
                        totalPassed++;
                    }
                }
                // This is the share of abnormal windows as a percentage. For example, 2 of 8
                // windows gives 25.
                return ((totalPassed * 100.0) / totalWindows);
            }
            return 0;
        }
    }
}
