using System;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// A video schedule with the connection details of its counter, as the schedule API hands it
    /// out.
    /// </summary>
    public class FFVideoScheduleAPI
    {
        public string IP { get; set; }
        public string Port { get; set; }
        public string ExternalIP { get; set; }
        public string ExternalPort { get; set; }
        public bool HTTPS { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int CameraModel { get; set; }
        public Guid SessionKey { get; set; }
        public int Duration { get; set; }
        public DateTime ScheduleDateTime { get; set; }
        public string BranchName { get; set; }
        public string CameraName { get; set; }
    }
}
