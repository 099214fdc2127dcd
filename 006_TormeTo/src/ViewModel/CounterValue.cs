namespace TormeTo.ViewModel
{
    /// <summary>A counter value still queued for a report section (none are queued).</summary>
    public class CounterValue
    {
    }
}
