namespace TormeTo.Enums
{
    /// <summary>
    /// CounterAllocationHistory.AllocationType: the patch code writes 1 for a counter's allocation
    /// and 2 for its de-allocation into the same column (as Enums.AllocationType does).
    /// </summary>
    public enum CounterAllocationType
    {
        Allocate = 1,
        DeAllocate = 2
    }
}
