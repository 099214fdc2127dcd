/*
 * Extends IssueTrackerViewModel with a list of CounterHealthCheck rows and a list of
 * CounterHealthCheckViewModel objects.
 */
using TormeTo.Models;
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    public class VerificationTrackerViewModel : IssueTrackerViewModel
    {
        public List<CounterHealthCheck> dbSetData { get; set; }
        public List<CounterHealthCheckViewModel> counterHealthCheckViewModelList { get; set; }
    }
}
