/*
 * Holds a ProcessStartInfo with the program path, arguments, captured errors and results, and a
 * response file path for one process run.
 */
using System;
using System.Diagnostics;

namespace TormeTo.ViewModel.ProcessManager
{
    public class ProcessManagerVM
    {
        public ProcessStartInfo psi { get; set; }
        public String programPath { get; set; }
        public  String arguments { get; set; }
        public String errors { get; set; }
        public String results { get; set; }
        public String processResponseFilePath { get; set; }

    }
}
