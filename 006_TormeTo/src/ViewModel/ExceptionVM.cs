/*
 * Carries an exception's message, stack trace and extra information as plain strings.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class ExceptionVM
    {
        public string Message { get; set; }
        public string StackTrace { get; set; }
        public string ExtraInformation { get; set; }
    }
}
