/*
 * Carries one table's storage figures (reserved, used, difference and totals) entirely as strings,
 * so callers must parse them before doing arithmetic.
 */
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using System.Data.SqlClient;

namespace QuadeVia.ViewModel
{
    public class DBServerUsage
    {
        public string TableName { get; set; }
        public string ReservedMB { get; set; }
        public string UsedMB { get; set; }
        public string DiffMB { get; set; }
        public string TotalUsageMB { get; set; }
        public string TotalTableUsage { get; set; }
    }
}
