/*
 * A start and end DateTime bounding one date range.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
  public class LastYearThisWeek
  {
    public DateTime start { get; set; }
    public DateTime end { get; set; }
  }
}
