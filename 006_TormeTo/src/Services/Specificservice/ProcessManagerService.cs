/*
 * Runs an external program with the given arguments, without a window, and captures its standard
 * output and error text into a new ProcessManagerVM. A missing program or any exception is
 * reported in the errors field instead of being thrown.
 */
using TormeTo.Helper;
using TormeTo.ViewModel.ProcessManager;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace TormeTo.Services.Specificservice
{
    public class ProcessManagerService : IProcessManagerService
    {
        public ProcessManagerVM ProcessRunner(ProcessManagerVM thisProcessDetails)
        {
            ProcessManagerVM vm = new ProcessManagerVM() { psi = new ProcessStartInfo() };
            try
            {
                // Stops early if the path is empty or does not point to a file.
                if (thisProcessDetails.programPath.IsNullOrEmpty() || !File.Exists(thisProcessDetails.programPath))
                {
                    vm.errors = "Program not found";
                    return vm;
                }

                vm.psi.FileName = thisProcessDetails.programPath;
                vm.psi.Arguments = thisProcessDetails.arguments;
                vm.psi.UseShellExecute = false;
                vm.psi.CreateNoWindow = true;
                vm.psi.RedirectStandardOutput = true;
                vm.psi.RedirectStandardError = true;

                using (Process proc = Process.Start(vm.psi))
                {
                    // Standard output is read asynchronously while standard error is read
                    // synchronously, so neither pipe can fill up and block the child process.
                    Task<string> outputTask = proc.StandardOutput.ReadToEndAsync();
                    vm.errors = vm.errors + "\n" + proc.StandardError.ReadToEnd();
                    vm.results = vm.results + outputTask.Result;
                }
            }
            catch (Exception e)
            {
                // Any failure, including a failed start, replaces whatever errors text was
                // collected.
                vm.errors = e.GetExceptionDetails();
            }

            return vm;
        }
    }
}
