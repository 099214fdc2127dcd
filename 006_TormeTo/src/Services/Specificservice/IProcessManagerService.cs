/*
 * Contract with one method that takes and returns a ProcessManagerVM.
 */
using TormeTo.ViewModel.ProcessManager;

namespace TormeTo.Services.Specificservice 
{

    public interface IProcessManagerService
    {
        ProcessManagerVM ProcessRunner(ProcessManagerVM thisProcessDetails);
    }
}
