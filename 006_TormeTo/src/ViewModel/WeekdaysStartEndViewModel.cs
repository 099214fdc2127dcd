/*
 * Day-range helpers: start and end ints for weekdays and weekends, and lists of day numbers for
 * each; nothing here fixes which number means which day.
 */
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
  public class WeekdaysStartEnd
  {
    public int start { get; set; }
    public int end { get; set; }
  }

  public class WeekDayList
  {
    public List<int> day { get; set; }
  }

  public class WeekEndList
  {
    public List<int> day { get; set; }
  }

  public class WeekendsStartEnd
  {
    public int start { get; set; }
    public int end { get; set; }
  }
}
