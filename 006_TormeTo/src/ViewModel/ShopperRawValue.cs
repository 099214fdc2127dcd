namespace TormeTo.ViewModel
{
    /// <summary>
    /// One raw shopper reading as posted by a counter; its epoch timestamp in seconds.
    /// </summary>
    public class ShopperRawValue
    {
        public long timestamp { get; set; }
    }
}
