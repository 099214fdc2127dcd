/*
 * Sales figures for a date and hour, plus a per-day series. Nothing ties TotalSales to DailySales
 * or matches the lengths of DailySales and DailyDate.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class FFEposData
    {
        public string Date { get; set; }
        public string Hour { get; set; }
        public Double TotalSales { get; set; }
        public Double[] DailySales { get; set; }
        public string[] DailyDate { get; set; }

        public string pName { get; set; }
        public string Range { get; set; }

    }
}
