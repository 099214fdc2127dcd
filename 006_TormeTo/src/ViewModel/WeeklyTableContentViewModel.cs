/*
 * Table rows for last year and this year, each holding ValueIn and outside traffic as ints, and
 * sales conversion, sales amount, returning and new customers as doubles.
 */
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class WeeklyTableContentViewModel
    {
        public List<WeeklyTableContent> LastYear { get; set; }
        public List<WeeklyTableContent> ThisYear { get; set; }
    }

    public class WeeklyTableContent
    {
      public int ValueIn { get; set; }
      public int OutsideTraffic { get; set; }
      public double SalesConversion { get; set; }
      public double SalesAmount { get; set; }
      public double ReturningCustomer { get; set; }
      public double NewCustomer { get; set; }
    }
}
