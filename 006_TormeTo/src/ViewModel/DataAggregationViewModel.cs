namespace TormeTo.ViewModel
{
    /// <summary>The data-aggregation page's form: a function run over a branch or company between two dates (dd/MM/yyyy).</summary>
    public class DataAggregationViewModel
    {
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        /// <summary>0 wifi aggregation, 1 data deletion, 2 and 3 the branch summaries.</summary>
        public int DataFunction { get; set; }
        public long SourceId { get; set; }
        public bool IsBranch { get; set; }
    }
}
