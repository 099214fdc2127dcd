using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService
    {
        /// <summary>
        /// The statistics ThreholdAlgo reads, and the early/late comparison that runs it over a
        /// weekly series.
        /// </summary>
        public partial class detectStepChange
        {
            /// <summary>
            /// Runs ThreholdAlgo over the series: trends gets 1, -1 or 0 per week, stepMagnitudes
            /// the size of each step; numberOfBreachWeeks counts the weeks with a step and
            /// averageOfStepChange is their mean magnitude (0 when none).
            /// </summary>
            public void earlyLateCompare(ref List<int> series, ref List<int> trends, ref List<int> stepMagnitudes,
                                         ref double averageOfStepChange, ref int numberOfBreachWeeks)
            {
                var humanCount = series.Select(s => (double)s).ToList();
                var step = new List<double>();
                var stepMagnitude = new List<double>();
                if (humanCount.Count > 1)
                    ThreholdAlgo(ref humanCount, ref step, ref stepMagnitude);

                trends.AddRange(step.Select(s => (int)s));
                stepMagnitudes.AddRange(stepMagnitude.Select(s => (int)s));
                var breaches = step.Select((s, i) => new { s, m = stepMagnitude[i] }).Where(w => w.s != 0).ToList();
                numberOfBreachWeeks = breaches.Count;
                averageOfStepChange = breaches.Count == 0 ? 0 : breaches.Average(a => a.m);
            }

            /// <summary>Population standard deviation; 0 for an empty list.</summary>
            private static double StandardDeviation(List<double> values)
            {
                if (values.Count == 0)
                    return 0;
                double mean = values.Average();
                return Math.Sqrt(values.Sum(v => (v - mean) * (v - mean)) / values.Count);
            }

            /// <summary>Sample skewness (third standardised moment); 0 when the spread is 0.</summary>
            private static double skewness(List<double> values)
            {
                double sd = StandardDeviation(values);
                if (values.Count == 0 || sd == 0)
                    return 0;
                double mean = values.Average();
                return values.Sum(v => Math.Pow((v - mean) / sd, 3)) / values.Count;
            }

            /// <summary>Excess kurtosis (fourth standardised moment less 3); 0 when the spread is 0.</summary>
            private static double kurtosis(List<double> values)
            {
                double sd = StandardDeviation(values);
                if (values.Count == 0 || sd == 0)
                    return 0;
                double mean = values.Average();
                return values.Sum(v => Math.Pow((v - mean) / sd, 4)) / values.Count - 3;
            }

            /// <summary>Median of the absolute deviations from the mean.</summary>
            private static double medianDeviationOfMean(List<double> values)
            {
                if (values.Count == 0)
                    return 0;
                double mean = values.Average();
                var deviations = values.Select(v => Math.Abs(v - mean)).OrderBy(o => o).ToList();
                int mid = deviations.Count / 2;
                return deviations.Count % 2 == 1 ? deviations[mid] : (deviations[mid - 1] + deviations[mid]) / 2;
            }

            /// <summary>Cuts the list to size, or pads it with fill up to size.</summary>
            private static void Resize(List<double> values, int size, double fill)
            {
                if (values.Count > size)
                    values.RemoveRange(size, values.Count - size);
                while (values.Count < size)
                    values.Add(fill);
            }
        }
    }
}
