/*
 * Small data holders for email templates, temporary data info, occupancy, sales, server, deletion
 * inputs and dwell-time buckets, plus an exception type. Only the constructors hold logic: they
 * copy arguments into properties, and each TempDataInfoViewModel constructor fills a different
 * subset.
 */
using System;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// Exception subclass with no members of its own; the parameterless form keeps the base default
    /// message.
    /// </summary>
    public class TestLog : Exception
    {
        public TestLog() { }
        public TestLog(string Message) : base(Message)
        {
        }
    }
    public class EmailTemplateViewModel
    {
        public string Subject { get; set; }
        public string Content { get; set; }

        public EmailTemplateViewModel() { }

        /// <summary>
        /// The parameter names match the property names, so this. is needed to assign the
        /// properties rather than the parameters.
        /// </summary>
        public EmailTemplateViewModel(string Subject, string Content)
        {
            this.Subject = Subject;
            this.Content = Content;
        }
    }

    public class TempDataInfoViewModel
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public DateTime Date { get; set; }
        public string Serial { get; set; }
        public string CameraId { get; set; }
        public bool InverseInOut { get; set; }

        /// <summary>
        /// CameraId arrives as a long and is stored as its string form, so the default 0 becomes
        /// "0" rather than null. Date keeps default(DateTime).
        /// </summary>
        public TempDataInfoViewModel(string ID, string Name, string Serial = null, long CameraId = 0,bool InverseInOut = false)
        {
            this.ID = ID;
            this.Name = Name;
            this.Serial = Serial;
            this.InverseInOut = InverseInOut;
            this.CameraId = CameraId.ToString();
        }

        /// <summary>
        /// Sets only ID and Date; Name, Serial and CameraId stay null, and InverseInOut stays
        /// false.
        /// </summary>
        public TempDataInfoViewModel(string ID, DateTime date)
        {
            this.ID = ID;
            this.Date = date;
        }
    }

    public class MinuteOccupancy
    {
        public long timestamp { get; set; }
        public int occupancy { get; set; }
    }

    public class SaleDataVM
    {
        public string ID { get; set; }
        public int TransactionCount { get; set; }
        public double SalesAmount { get; set; }
        public DateTime TransactionDate { get; set; }
        public int ValueIn { get; set; }
    }

    public class ServerRegen
    {
        public string SID { get; set; }
        public string ServerName { get; set; }
    }

    public class DeleteDataVM
    {
        public long camId { get; set; }
        public Boolean isCounting { get; set; }
        public Boolean isWiFi { get; set; }

        public String StartDate { get; set; }
        public String EndDate { get; set; }
    }

    /// <summary>
    /// Counts per dwell-length bucket; nothing here checks that the three buckets add up to
    /// TotalCount.
    /// </summary>
    public class DwellTimeData
    {
        public DateTime Date { get; set; }
        public int TotalCount { get;  set; }
        public int LessThan15mins { get; set; }
        public int Between15Till30mins { get; set; }
        public int LargerThan30mins { get; set; }
        public double AverageDwellTime { get; set; }
    }

    public class DwellTimeData2
    {
        public string Date { get; set; }
        public int TotalCount { get; set; }
        public int LessThan15mins { get; set; }
        public int Between15Till30mins { get; set; }
        public int LargerThan30mins { get; set; }
    }

    /// <summary>
    /// The same buckets with the date held as a long, plus a date string, subtotal, average dwell
    /// and outside-traffic count, none of which are derived here.
    /// </summary>
    public class DwellTimeData3
    {
        public long Date { get; set; }
        public string DateString { get; set; }
        public int TotalCount { get; set; }
        public int LessThan15mins { get; set; }
        public int Between15Till30mins { get; set; }
        public int LargerThan30mins { get; set; }
        public int subTotal { get; set; }
        public double AverageDwellTime { get; set; }
        public int OutsideTraffic { get; set; }
    }
}
