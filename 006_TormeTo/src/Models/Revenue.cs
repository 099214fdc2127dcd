using System;

namespace TormeTo.Models
{
    /// <summary>
    /// Written from its caller (ActionController.AddRevenue): a revenue figure a counter posts, for
    /// the counter (by serial) and the date it names.
    /// </summary>
    public class Revenue
    {
        public FFCamera Camera { get; set; }
        public DateTime Date { get; set; }
    }
}
