using System.Collections.Generic;
using System.Diagnostics;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// One report render process started for a scheduled email. status stays -1 while it runs,
    /// then 1 when it exited or 0 when it was killed.
    /// </summary>
    public class processRunning
    {
        public Process Process { get; set; }
        public string schedulerID { get; set; }
        public string filePath { get; set; }
        public int status { get; set; } = -1;
    }

    /// <summary>
    /// The renders that ended (toSave) and those still running (processing).
    /// </summary>
    public class processes
    {
        public List<processRunning> toSave { get; set; }
        public List<processRunning> processing { get; set; }
    }
}
