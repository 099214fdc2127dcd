/*
 * Shapes per-week counts at counter and branch level; every series is a list of WeeklyDataDetails,
 * each pairing a week number with an int value. CounterWeeklyData and CounterHourlyData have
 * identical members, and BranchWeeklyData drops the counter ID and the second list.
 */
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
  public class CounterWeeklyData
  {
    public string serial { get; set; }
    public long counterID { get; set; }
    public long branchID { get; set; }
    public string branchCode { get; set; }
    public string branchName { get; set; }
    public string companyName { get; set; }
    public string cameraName { get; set; }
    public List<WeeklyDataDetails> weeklyDataDetails { get; set; }
    /// <summary>
    /// Second series at branch level, held next to the counter's own weeklyDataDetails.
    /// </summary>
    public List<WeeklyDataDetails> branchWeeklyDataDetails { get; set; }
  }

    public class CounterHourlyData
    {
        public string serial { get; set; }
        public long counterID { get; set; }
        public long branchID { get; set; }
        public string branchCode { get; set; }
        public string branchName { get; set; }
        public string companyName { get; set; }
        public string cameraName { get; set; }
        /// <summary>
        /// Despite the hourly class name, these lists use the weekly item type, keyed by
        /// weekNumber.
        /// </summary>
        public List<WeeklyDataDetails> weeklyDataDetails { get; set; }
        public List<WeeklyDataDetails> branchWeeklyDataDetails { get; set; }
    }

    public class WeeklyDataDetails
  {
    public int weekNumber { get; set; }
    public int data { get; set; }
  }

  public class BranchWeeklyData
  {
    public string serial { get; set; }
    public long branchID { get; set; }
    public string branchCode { get; set; }
    public string branchName { get; set; }
    public string companyName { get; set; }
    public string cameraName { get; set; }
    public List<WeeklyDataDetails> weeklyDataDetails { get; set; }
  }
}
