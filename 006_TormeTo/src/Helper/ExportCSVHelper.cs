/*
 * CsvHelper class maps that choose which properties of the camera-counting, returning-customer and
 * dwell-time view models become CSV columns, and which header each column gets. Each map takes one
 * bool from the caller. In the counting, turn-in-rate and outside-traffic maps the date column is
 * always mapped and the flag adds the value columns. The returning-customer and dwell-time maps
 * map nothing when their flag is false. Columns appear in the order of the Map calls.
 */
using CsvHelper.Configuration;
using TormeTo.ViewModel;
using System.Web;

namespace TormeTo.Helper
{
    public sealed class ExportDayVCCSV : ClassMap<FFCameraCountingValueDayViewModel>
    {
        public ExportDayVCCSV(bool visitedCount)
        {
            // Header texts are written exactly as given, including the trailing space here and on
            // In and Out in the weekly map. Anything that reads these files back by header must
            // match them character for character.
            Map(m => m.ValueDateTime).Name("Date ");
            if (visitedCount)
            {
                Map(m => m.ValueIn).Name("In");
                Map(m => m.ValueOut).Name("Out");
            }
        }
    }
    public sealed class ExportWeekVCCSV : ClassMap<FFCameraCountingValueWeekViewModel>
    {
        public ExportWeekVCCSV(bool visitedCount)
        {
            Map(m => m.ValueDateTime).Name("Date ");
            if (visitedCount)
            {
                Map(m => m.ValueIn).Name("In ");
                Map(m => m.ValueOut).Name("Out ");
            }
        }
    }
    public sealed class ExportHourVCCSV : ClassMap<FFCameraCountingValueHourViewModel>
    {
        public ExportHourVCCSV(bool visitedCount)
        {
            Map(m => m.ValueDateTime).Name("Date");
            if (visitedCount)
            {
                Map(m => m.ValueIn).Name("In");
                Map(m => m.ValueOut).Name("Out");
            }
        }
    }
    /// <summary>
    /// Three maps share the hourly view model; the constructor the caller picks decides which
    /// metric the hourly export carries beside the date.
    /// </summary>
    public sealed class ExportHourTRCSV : ClassMap<FFCameraCountingValueHourViewModel>
    {
        public ExportHourTRCSV(bool turnInRate)
        {
            Map(m => m.ValueDateTime).Name("Date ");
            if (turnInRate)
            {
                Map(m => m.TurnInRate).Name("Turn In Rate");
            }
        }
    }
    public sealed class ExportHourOTCSV : ClassMap<FFCameraCountingValueHourViewModel>
    {
        public ExportHourOTCSV(bool outsideTraffic)
        {
            Map(m => m.ValueDateTime).Name("Date ");
            if (outsideTraffic)
            {
                Map(m => m.OutsideTraffic).Name("Outside Traffic");
            }
        }
    }
    public sealed class ExportDayRCCSV : ClassMap<ReturningCustomerData3>
    {
        public ExportDayRCCSV(bool returningCustomers)
        {
            // With the flag false no member is mapped at all, leaving CsvHelper with an empty map
            // for this type.
            if (returningCustomers)
            {
                Map(m => m.DateString).Name("Date");
                Map(m => m.New).Name("New Customer");
                Map(m => m.VisitedLastWeek).Name("Visited Last Week");
                Map(m => m.VisitedLastMonth).Name("Visited Last Month");
                Map(m => m.Date).Name("Timestamp");
            }
        }
    }
    public sealed class ExportDayVDCSV : ClassMap<DwellTimeData3>
    {
        public ExportDayVDCSV(bool visitedDuration)
        {
            if (visitedDuration)
            {
                Map(m => m.DateString).Name("Date");
                // The 15 to 30 minute column is mapped before the under-15 column, so it comes
                // first in the file.
                Map(m => m.Between15Till30mins).Name("15 - 30 mins");
                Map(m => m.LessThan15mins).Name("< 15 mins");
                Map(m => m.LargerThan30mins).Name("> 30 mins");
                Map(m => m.TotalCount).Name("Total Visitors");
                Map(m => m.Date).Name("Timestamp");
            }
        }
    }



}
