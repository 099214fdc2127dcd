using TormeTo.Helper;
using System;
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// The data manager's answer to one request: the value or series in Data, the value used for
    /// gaps in DefaultVal, and the thresholds or target that go with the metric.
    /// </summary>
    public class ReturnDataVM
    {
        public object Data { get; set; }
        public object DefaultVal { get; set; }
        public int Threshold1 { get; set; }
        public int Threshold2 { get; set; }
        public int DailyTarget { get; set; }
        public string Name { get; set; }
        public string Message { get; set; }

        /// <summary>
        /// Data as a list of data objects (the form asked for with GetIDAndDate).
        /// </summary>
        public List<DataRetrieverDataObject> GetDataInDataObject()
        {
            return Data == null ? new List<DataRetrieverDataObject>() : Data.ParseTo<List<DataRetrieverDataObject>>();
        }

        /// <summary>
        /// Data as a whole number (a single value, rounded).
        /// </summary>
        public int GetDataInInteger()
        {
            return Data == null ? 0 : (int)Math.Round(Convert.ToDouble(Data));
        }
    }
}
