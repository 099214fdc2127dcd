namespace TormeTo.ViewModel
{
    /// <summary>
    /// One error a counter's camera reported: its type, its value and the kind of value
    /// ("warning", "reboot" or an error).
    /// </summary>
    public class CameraErrorViewModel
    {
        public string ErrorType { get; set; }
        public string ErrorValue { get; set; }
        public string ErrorValueType { get; set; }
    }
}
