/*
 * Contract for running Python, returning either a plain string or a ProcessImportedFileResponse.
 */
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService.CodeInjectionService
{
    public interface IPythonInjectionService
    {
        string RunPython();
        ProcessImportedFileResponse RunPythonAsParser();
    }
}
