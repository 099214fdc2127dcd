/*
 * Carries one date-specific opening-hours row for a branch in a bulk import, with times as
 * DateTime and as raw strings, a comment, and IsValid plus ErrorDetails for marking and explaining
 * a rejected row.
 */
using TormeTo.Models;
using System;
using System.Web;

namespace TormeTo.ViewModel
{
  public class BulkBranchSpecialOperatingHour
  {
    #region getter setter

    public bool IsDayOff { get; set; }
    public DateTime StartTime { get; set; }
    public long BranchId { get; set; }
    public DateTime Date { get; set; }
    public DateTime EndTime { get; set; }
    public string StartTimeString { get; set; }
    public string EndTimeString { get; set; }
    public bool IsValid { get; set; }
    public string Comment { get; set; }
    public string BranchCode { get; set; }
    public long CompanyID { get; set; }
    public string ErrorDetails { get; set; }

    #endregion
  }
}
