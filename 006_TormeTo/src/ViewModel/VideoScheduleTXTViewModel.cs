using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// The counting text file of a video schedule, as JSON: the in and out counts per timestamp.
    /// </summary>
    public class VideoScheduleTXTViewModel
    {
        public List<CountingValue> countingData { get; set; }
    }
}
