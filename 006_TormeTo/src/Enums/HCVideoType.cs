namespace TormeTo.Enums
{
    /// <summary>
    /// The kind of health-check video the simulator page asks for; its value is passed on as the
    /// number of recent recordings to list.
    /// </summary>
    public enum HCVideoType
    {
        Counting = 1
    }
}
