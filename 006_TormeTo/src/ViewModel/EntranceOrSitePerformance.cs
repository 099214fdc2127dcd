namespace TormeTo.ViewModel
{
    /// <summary>
    /// The ExportInfo.cat values: 0 exports counters (entrances), 1 sites.
    /// </summary>
    public static class EntranceOrSitePerformance
    {
        public const int Entrance = 0;
        public const int Site = 1;
    }
}
