namespace TormeTo.ViewModel
{
    /// <summary>
    /// A finished accuracy tuning report for one counter (NotificationService.PerformAccuracyTunedAlert):
    /// the counter, its report key (a GUID as text) and the report file.
    /// </summary>
    public class accuracyTuningViewModel
    {
        public string Key { get; set; }
        public long camID { get; set; }
        public byte[] Report { get; set; }
    }
}
