using System;

namespace TormeTo.MongoModels
{
    /// <summary>
    /// Dwell of one shelf-label tag in one day or hour bucket, as the ESL tracker aggregation
    /// projects it.
    /// </summary>
    public class EslDwellViewModel
    {
        public DateTime DateTime { get; set; }
        public string TagSerial { get; set; }
        public int PasserBy { get; set; }
        public int Engagement { get; set; }
        public double AvgDwell { get; set; }
    }
}
