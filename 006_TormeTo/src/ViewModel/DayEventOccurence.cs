namespace TormeTo.ViewModel
{
    /// <summary>
    /// Row type of a data-manager KPI list that is returned empty so far.
    /// </summary>
    public class DayEventOccurence
    {
    }
}
