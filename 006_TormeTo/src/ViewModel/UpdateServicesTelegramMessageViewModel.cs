/*
 * Holds two server address strings, a domain and two message strings, each starting empty, plus a
 * primary-server flag starting false.
 */
namespace TormeTo.ViewModel
{
    public class UpdateServicesTelegramMessageViewModel
    {
        public string IPAddress { get; set; } = "";
        public string RealIPAddress { get; set; } = "";
        public bool IsPrimaryServer { get; set; } = false;
        public string Domain { get; set; } = "";
        public string CPMessage { get; set; } = "";
        public string SBMessage { get; set; } = "";
    }
}
