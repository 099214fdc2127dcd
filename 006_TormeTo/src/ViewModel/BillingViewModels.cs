using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TormeTo.ViewModel
{
    // The billing filters and lists are handed on unchanged between the maintenance page, the
    // Action API and the business-management server (Utility.GetProjectURL(1)), which owns their
    // fields; every field is kept as it came.

    public class GetBillingSummaryFilter
    {
        [JsonExtensionData]
        public IDictionary<string, JToken> Fields { get; set; } = new Dictionary<string, JToken>();
    }

    public class GetBillingDetailsFilter
    {
        [JsonExtensionData]
        public IDictionary<string, JToken> Fields { get; set; } = new Dictionary<string, JToken>();
    }

    public class BillingSummaryListResponseViewModel
    {
        [JsonExtensionData]
        public IDictionary<string, JToken> Fields { get; set; } = new Dictionary<string, JToken>();
    }

    public class BillingDetailListResponseViewModel
    {
        public JToken Paging { get; set; }

        [JsonExtensionData]
        public IDictionary<string, JToken> Fields { get; set; } = new Dictionary<string, JToken>();
    }
}
