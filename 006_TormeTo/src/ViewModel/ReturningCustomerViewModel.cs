/*
 * Defines four shapes of returning-customer rows. The first is keyed by camera and a DateTime, and
 * the second holds only the counts with the date as a string. The third adds a long Date, day,
 * month and text date forms, outside traffic and a rate. The fourth carries in and out counts,
 * turn-in rate, code and color fields, and date-range, branch and camera strings.
 */
using System;

namespace TormeTo.ViewModel
{
    public class ReturningCustomerData
    {
        public Int64 CameraId { get; set; }
        public DateTime Date { get; set; }
        public Int32 TotalCount { get; set; }
        public Int32 New { get; set; }
        public Int32 VisitedLastWeek { get; set; }
        public Int32 VisitedLastMonth { get; set; }
        /// <summary>
        /// The visitor strings sit beside the counts, but nothing here ties a count to its string.
        /// </summary>
        public String Visitors { get; set; }
        public String VisitorLastWeek { get; set; }
        public String VisitorLastMonth { get; set; }
    }

    public class ReturningCustomerData2
    {
        public string Date { get; set; }
        public Int32 TotalCount { get; set; }
        public Int32 New { get; set; }
        public Int32 VisitedLastWeek { get; set; }
        public Int32 VisitedLastMonth { get; set; }
    }

    public class ReturningCustomerData3
    {
        /// <summary>
        /// The long Date and ValueDateTime are set separately, and nothing here keeps them in step.
        /// </summary>
        public long Date { get; set; }
        public DateTime ValueDateTime { get; set; }
        public int Day { get; set; }
        public string DateString { get; set; }
        public string DateText { get; set; }
        public string Month { get; set; }
        public Int32 TotalCount { get; set; }
        public Int32 New { get; set; }
        public Int32 VisitedLastWeek { get; set; }
        public Int32 VisitedLastMonth { get; set; }
        public String Visitors { get; set; }
        public String VisitorLastWeek { get; set; }
        public String VisitorLastMonth { get; set; }
        public Int32 OutsideTraffic { get; set; }
        /// <summary>
        /// Stored as given; this type does not compute it from the counts.
        /// </summary>
        public double ReturningRate { get; set; }
    }

    public class ReturningCustomerData4
    {
        public string Date { get; set; }
        /// <summary>
        /// A long despite its name, unlike the DateTime-typed dates in the other rows.
        /// </summary>
        public long DateTime { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public int OutsideTraffic { get; set; }
        public double TurnInRate { get; set; }
        public int Day { get; set; }
        public string Code { get; set; }
        public string Color { get; set; }
        public string startDate { get; set; }
        public string endDate { get; set; }
        public string branchName { get; set; }
        public string cameraName { get; set; }
        public int VisitedLastWeek { get; set; }
        public int VisitedLastMonth { get; set; }
        public Int32 TotalCount { get; set; }
    }
}
