namespace TormeTo.ViewModel
{
    /// <summary>
    /// A special operating day as the branch forms post it: dates "dd/MM/yyyy", times "HH:mm".
    /// </summary>
    public class SpecialOperatingHourVM
    {
        public string Date { get; set; }
        public string StringDate { get; set; }
        public string StringStartTime { get; set; }
        public string StringEndTime { get; set; }
        public bool isDayOff { get; set; }
        public string Comment { get; set; }
    }
}
