using System;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// A calendar month by its first and last day, both inclusive.
    /// </summary>
    public class MonthStartEnd
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
    }
}
