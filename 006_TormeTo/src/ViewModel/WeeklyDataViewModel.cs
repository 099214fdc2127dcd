/*
 * Defines DataModel, the shared per-period metric row, and WeeklyData, which adds a week number
 * and label; WeeklyDataViewModel splits one camera's weekly rows into last year and this year.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
  public class WeeklyDataViewModel
  {
    public long CameraId { get; set; }
    public List<WeeklyData> LastYear { get; set; }
    public List<WeeklyData> ThisYear { get; set; }
  }

  public class WeeklyData: DataModel
  {
      public int Week { get; set; }
      public string WeekString { get; set; }
  }

  /// <summary>
  /// Base of WeeklyData and MonthlyData, so a member added here appears in both.
  /// </summary>
  public class DataModel
  {
    public List<string> siteTags { get; set; }
    public String BranchName { get; set; }
    public long BranchId { get; set; }
    public string BranchCode { get; set; }
    public long Timestamp { get; set; }
    public DateTime Date { get; set; }
    public int ValueIn { get; set; }
    public int ValueOut { get; set; }
    public int OutsideTraffic { get; set; }
    public double TurnInRate { get; set; }
    public int FifteenMinWifiCount { get; set; }
    public int ThirteenMinWifiCount { get; set; }
    public int OverWifiCount { get; set; }
    public int NewCustomer { get; set; }
    public int WeeklyCustomer { get; set; }
    public int MonthlyCustomer { get; set; }
    public int LessThan15mins { get; set; }
    public int Between15Till30mins { get; set; }
    public int LargerThan30mins { get; set; }
    public int SubTotal { get; set; }
    public double AverageVisitDuration { get; set; }
    public int TransactionCount { get; set; }
    public double SalesAmount { get; set; }
    public double AverageAmount { get; set; }
    /// <summary>
    /// The setter is internal, so outside this assembly SalesConversion is read-only.
    /// </summary>
    public double SalesConversion { get; internal set; }
    public double ReturningRate { get; set; }
    public double Longitude { get; set; }
    public double Latitude { get; set; }
    public int CoverageDays { get; set; }
      /// <summary>
      /// Same alias as DailyData.Data: reads ValueIn as a double, and writing 7.8 stores 7 because
      /// the int cast truncates toward zero.
      /// </summary>
      public double Data { get => ValueIn; set => ValueIn = (int)value; }
  }
}
