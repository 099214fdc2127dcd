/*
 * Pairs one counter's camera details with its list of heartbeat records.
 */
using TormeTo.Models;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class CounterDetailViewModel
    {
        public FFCameraViewModel CounterDetail { get; set; }
        public List<FFCounterCameraHC> CounterHeartBeatList { get; set; }
    }
}
