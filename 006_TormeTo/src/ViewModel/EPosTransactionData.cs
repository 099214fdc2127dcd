namespace TormeTo.ViewModel
{
    /// <summary>
    /// One sales-conversion point of the e-POS charts: the e-POS timestamp (ticks), the visitors
    /// counted in that period, the share of them that bought (capped at 100) and the sales figure.
    /// </summary>
    public class EPosTransactionData
    {
        public long DateTime { get; set; }
        public int ValueIn { get; set; }
        public double SalesConversion { get; set; }
        public double SalesAmount { get; set; }
    }

    /// <summary>
    /// One weekday of the last-seven-days chart: this week's and the week before's sales conversion.
    /// </summary>
    public class EPosTransactionDataLast7
    {
        public string Day { get; set; }
        public double SalesConversion { get; set; }
        public double Last7SalesConversion { get; set; }
    }

    /// <summary>
    /// The last-thirty-days split: percentages of periods below, above and on the conversion target.
    /// </summary>
    public class EPosTransactionDataLast30
    {
        public long DateTime { get; set; }
        public double BelowTarget { get; set; }
        public double AboveTarget { get; set; }
        public double OnTarget { get; set; }
    }
}
