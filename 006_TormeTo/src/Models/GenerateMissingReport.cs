using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Models
{
    /// <summary>
    /// A request (report layer, collection GenerateMissingReport) to generate the missing hours of
    /// a camera group's report; status 0 pending, 1 done.
    /// </summary>
    public class GenerateMissingReport
    {
        public string type { get; set; }
        public long cameraGroupId { get; set; }
        public DateTime dateStart { get; set; }
        public DateTime dateEnd { get; set; }
        public int checkpointThreshold { get; set; }
        public int status { get; set; }
        public DateTime timestampCreation { get; set; }
        public DateTime? earliestDatetime { get; set; }
        public DateTime? lastDatetime { get; set; }

        public static List<string> GetAllProps()
        {
            return typeof(GenerateMissingReport).GetProperties().Select(p => p.Name).ToList();
        }
    }
}
