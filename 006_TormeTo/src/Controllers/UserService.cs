using System;

namespace TormeTo.Controllers
{
    /// <summary>
    /// Written from its caller (ActionController.IncidentScannerAndCounterRequests): opened with <c>using (new UserService())</c>; the
    /// caller calls none of its members.
    /// </summary>
    public class UserService : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
