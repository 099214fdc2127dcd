/*
 * Splits one camera's monthly series into last year and this year, where each MonthlyData is a
 * DataModel plus a Month label.
 */
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
  public class MonthlyDataViewModel
  {
    public long CameraId { get; set; }
    public List<MonthlyData> LastYear { get; set; }
    public List<MonthlyData> ThisYear { get; set; }
  }

  public class MonthlyData : DataModel
  {
      public string Month { get; set; }
  }
}
