/*
 * One zone's in, out and outside traffic totals, x, y and z doubles, and a list of camera IDs.
 */
using TormeTo.Models;
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    public class SummaryZoneVM
    {
        public long ZoneID { get; set; }
        public string Name { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public int OutsideTraffic { get; set; }
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }
        public List<long> camId { get; set; }
    }
}
