namespace TormeTo.ViewModel
{
    /// <summary>
    /// The daily window ("HH:mm" to "HH:mm") in which counters may send data; stored as a system
    /// setting.
    /// </summary>
    public class DataTransmissionRestriction
    {
        public string StartTime { get; set; }
        public string EndTime { get; set; }
    }
}
