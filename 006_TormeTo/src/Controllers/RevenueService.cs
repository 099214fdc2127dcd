using System;

namespace TormeTo.Controllers
{
    /// <summary>
    /// Written from its caller (ActionController.IncidentScannerAndCounterRequests): opened with <c>using (new RevenueService())</c>; the
    /// caller calls none of its members.
    /// </summary>
    public class RevenueService : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
