/*
 * Reports whether a counter parameter operation succeeded and gives its last update time as text.
 */
using TormeTo.Models;
using System.Web;

namespace TormeTo.ViewModel
{
    public class CounterParamStatusViewModel
    {
        public bool IsSuccessful { get; set; }
        public string LastUpdatedDateTimeString { get; set; }
    }
}
