namespace TormeTo.ViewModel
{
    /// <summary>
    /// CounterAllocationHistory.AllocationSource of a change made by hand on the control panel: 0,
    /// the source the panel's own AddNewCounterToBranch call leaves at its default.
    /// </summary>
    public enum AllocSource
    {
        Manual = 0
    }
}
