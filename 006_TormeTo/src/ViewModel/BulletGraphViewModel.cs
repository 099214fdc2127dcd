namespace TormeTo.ViewModel
{
    /// <summary>
    /// The one row of a site's bullet graph: its visitors in, out and sales target summed over the
    /// seven-day trend.
    /// </summary>
    public class BulletGraphViewModel
    {
        public int Count { get; set; }
        public long value1 { get; set; }
        public long value2 { get; set; }
        public long value3 { get; set; }
    }
}
