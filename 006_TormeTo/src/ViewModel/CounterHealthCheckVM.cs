/*
 * Wraps a list of per-minute counts, each pairing a minute label kept as a string with an integer
 * count.
 */
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class CounterHealthCheckVM
    {
        public List<CounterHealthCheckCount> data { get; set; }
    }
    public class CounterHealthCheckCount
    {
        public string Minute { get; set; }
        public int Count { get; set; }
    }
}
