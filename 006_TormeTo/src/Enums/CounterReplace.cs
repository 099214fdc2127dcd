namespace TormeTo.Enums
{
    /// <summary>
    /// ITSetting.CounterReplace: 1 when the key's counter is being replaced (as FensaTix sets it).
    /// </summary>
    public enum CounterReplace
    {
        True = 1
    }
}
