using System;

namespace TormeTo.ViewModel
{
    public class AreaViewModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public long BranchId { get; set; }
    }

    /// <summary>
    /// One hour of an area's counts.
    /// </summary>
    public class AreaHourlyDataViewModel
    {
        public DateTime Date { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
    }
}
