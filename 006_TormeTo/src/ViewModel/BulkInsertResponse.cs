/*
 * Reports whether a bulk insert succeeded, with error text for failures.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class BulkInsertResponse
    {
        public bool IsSuccess { get; set; }
        public string ErrorDetail { get; set; }
    }
}
