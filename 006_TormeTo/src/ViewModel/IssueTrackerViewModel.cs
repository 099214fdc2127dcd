/*
 * Extends MethodResponse with an issue tracker page: counter view models, CounterHealthCheck rows,
 * page and counter totals, a data-integrity access flag and tuners.
 */
using TormeTo.Models;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class IssueTrackerViewModel : MethodResponse
    {
        public List<FFCameraViewModel> CounterList { get; set; }

        public List<CounterHealthCheck> VerificationTrackerCounterList { get; set; }

        public int TotalPageNumberCount { get; set; }

        public int TotalCounterCount { get; set; }

        public bool IsAllowedToAccessDataIntegrity { get; set; }

        public List<VerificationTuner> TunerList { get; set; }
    }
}
