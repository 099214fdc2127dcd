/*
 * Carries one weekly opening-hours row for a branch in a bulk import, holding start and end both
 * as DateTime values and as raw strings; nothing here converts the strings or sets IsValid.
 */
using TormeTo.Models;
using System;
using System.Web;

namespace TormeTo.ViewModel
{
  public class BulkBranchOperatingHour
  {
    #region getter setter

    public bool IsDayOff { get; set; }
    public long BranchId { get; set; }
    public DateTime StartTime { get; set; }
    public DateTime EndTime { get; set; }
    public int DayOfWeek { get; set; }
    public string StartTimeString { get; set; }
    public string EndTimeString { get; set; }
    public bool IsValid { get; set; }
    public string BranchCode { get; set; }
    public long CompanyID { get; set; }

    #endregion
  }
}
