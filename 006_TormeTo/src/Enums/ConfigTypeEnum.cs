namespace TormeTo.Enums
{
    /// <summary>
    /// Which configuration file ConfigUpdater merges: the web control panel's or the counter
    /// service's.
    /// </summary>
    public enum ConfigTypeEnum
    {
        WCP,
        FFCSERVICE
    }
}
