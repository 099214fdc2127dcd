/*
 * One empty-data message, NoDataYet, which reads ErrorMessage_Nodataduetocounteroffline on each
 * access.
 */
using System.Web;

namespace TormeTo.Helper
{
    public static class QueueDailyReport
    {
        public static string QueueDailyReport_NoDataYet { get { return Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline; } }
    }
}
