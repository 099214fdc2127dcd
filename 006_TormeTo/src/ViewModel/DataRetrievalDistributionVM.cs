using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// A value split three ways by two thresholds: DistributionNo1 below Threshold1,
    /// DistributionNo2 from Threshold1 to Threshold2, DistributionNo3 above Threshold2, out of
    /// DistributionTotal. LessThan, Within and MoreThan are those parts in percent.
    /// </summary>
    public class DataRetrievalDistributionVM
    {
        public DataRetrievalDistributionVM() { }

        public DataRetrievalDistributionVM(int threshold1, int threshold2)
        {
            Threshold1 = threshold1;
            Threshold2 = threshold2;
        }

        public int Threshold1 { get; set; }
        public int Threshold2 { get; set; }
        public double DistributionNo1 { get; set; }
        public double DistributionNo2 { get; set; }
        public double DistributionNo3 { get; set; }
        public double DistributionTotal { get; set; }

        public double LessThan => Percent(DistributionNo1);
        public double Within => Percent(DistributionNo2);
        public double MoreThan => Percent(DistributionNo3);

        private double Percent(double part) => DistributionTotal == 0 ? 0 : Math.Round(part * 100 / DistributionTotal, 2);

        /// <summary>
        /// Counts the values below threshold1, from threshold1 to threshold2 and above threshold2.
        /// </summary>
        public static DataRetrievalDistributionVM CreatePercentage(IEnumerable<int> values, int threshold1, int threshold2)
        {
            var list = values.ToList();
            return new DataRetrievalDistributionVM(threshold1, threshold2)
            {
                DistributionNo1 = list.Count(x => x < threshold1),
                DistributionNo2 = list.Count(x => x >= threshold1 && x <= threshold2),
                DistributionNo3 = list.Count(x => x > threshold2),
                DistributionTotal = list.Count
            };
        }
    }
}
