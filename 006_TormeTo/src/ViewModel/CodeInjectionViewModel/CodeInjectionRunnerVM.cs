/*
 * Two property bags for running a Python script: one holds the script path or content, its
 * arguments, and the captured errors and results. The other holds a ProcessStartInfo, starting
 * null, with captured output and a generated script path.
 */
using System.Diagnostics;

namespace TormeTo.ViewModel.CodeInjectionViewModel
{
    public class CodeInjectionRunner
    {
        public string pythonCodePath { get; set; }
        public string pythonCodeContent { get; set; }
        public string arguments { get; set; }
        public string errors { get; set; }
        public string results { get; set; }
    }

    public class CodeRunnerResponse
    {
        public ProcessStartInfo psi { get; set; } = null;
        public string errors { get; set; }
        public string results { get; set; }
        public string temporaryGeneratedPythonCodePath { get; set; }
    }
}
