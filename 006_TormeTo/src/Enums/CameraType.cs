namespace TormeTo.Enums
{
    /// <summary>
    /// Which way a door counter counts: its entries, or its exits. A camera set to neither (0) is
    /// counted by KPI1 for neither.
    /// </summary>
    public enum CameraType
    {
        Entry = 1,
        Exit = 2
    }
}
