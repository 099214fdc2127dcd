/*
 * Defines CsvHelper class maps that bind report view-model properties to CSV column headers, one
 * map per file layout. Each constructor registers columns with Map(...).Name(...), so the order of
 * the calls sets the column order on write, and the header text is what a read must find. Some
 * constructors take bool flags or numeric bounds that decide which columns exist or how headers
 * read, so the layout is fixed when the map is built.
 */
using CsvHelper.Configuration;
using TormeTo.ViewModel;
using System.Web;

namespace TormeTo.Helper
{
    public sealed class StoreFrontConversionCSV : ClassMap<StoreFrontConversionData3>
    {
        public StoreFrontConversionCSV()
        {
            Map(m => m.DateTimeStartString).Name("Interval start");
            Map(m => m.DateTimeEndString).Name("Interval stop");
            Map(m => m.CameraSerial).Name("Camera serial number");
            Map(m => m.CameraName).Name("Counter name");
            Map(m => m.ValueIn).Name("Pedestrians coming in");
            Map(m => m.ValueOut).Name("Pedestrians going out");
            Map(m => m.OutsideTraffic).Name("Outside traffic");
            Map(m => m.TurnInRate).Name("Turn in rate");
           
            // Timestamp
            Map(m => m.DateTime).Name("Timestamp");
        }

    }

    public sealed class ReturningCustomerCSV : ClassMap<ReturningCustomerData3>
    {
        public ReturningCustomerCSV()
        {
            Map(m => m.DateString).Name("Date");
            Map(m => m.New).Name("New Customer");
            Map(m => m.VisitedLastWeek).Name("Visited Last Week");
            Map(m => m.VisitedLastMonth).Name("Visited Last Month");
             Map(m => m.Date).Name("Timestamp");
        }

    }

    public sealed class DwellTimeCSV : ClassMap<DwellTimeData3>
    {
        public DwellTimeCSV()
        {
            // The 15–30 column is registered before the < 15 and > 30 columns, so the file order
            // differs from the numeric order.
            Map(m => m.DateString).Name("Date");
            Map(m => m.Between15Till30mins).Name("15 - 30 mins");
            Map(m => m.LessThan15mins).Name("< 15 mins");
            Map(m => m.LargerThan30mins).Name("> 30 mins");
            Map(m => m.TotalCount).Name("Total Visitors");
            Map(m => m.Date).Name("Timestamp");
        }

        /// <summary>
        /// Builds the same columns as the parameterless map but writes the bounds into the headers.
        /// For example, min 10 and max 45 give "&lt; 10 mins", "10 - 45 mins" and "&gt; 45 mins",
        /// while the properties keep their 15/30 names.
        /// </summary>
        public DwellTimeCSV(int min, int max)
        {
            Map(m => m.DateString).Name("Date");
            Map(m => m.Between15Till30mins).Name(min + " - " + max + " mins");
            Map(m => m.LessThan15mins).Name("< " + min + " mins");
            Map(m => m.LargerThan30mins).Name("> " + max + " mins");
            Map(m => m.TotalCount).Name("Total Visitors");
            Map(m => m.Date).Name("Timestamp");
        }
    }

    public sealed class ExportHourCSV : ClassMap<FFCameraCountingValueHourViewModel>
    {
        /// <summary>
        /// Each flag adds one value column. With all three false, the file has only the time,
        /// branch name, camera id and branch code columns.
        /// </summary>
        public ExportHourCSV(bool inonly, bool outonly, bool outsidetrafficonly)
        {
            Map(m => m.ValueDateTimeString).Name("Value Date Time");
            Map(m => m.BranchName).Name("Branch Name");
            if(inonly){
                Map(m => m.ValueIn).Name("In");
            }
            if (outonly)
            {
                Map(m => m.ValueOut).Name("Out");
            }
            if (outsidetrafficonly)
            {
                Map(m => m.OutsideTraffic).Name("Outside Traffic");
            }
            
            Map(m => m.CameraId).Name("Camera Id");
            Map(m => m.BranchCode).Name("Branch Code");
        }
    }

    public sealed class ExportDayCSV : ClassMap<MultipleSiteExportVM>
    {
        /// <summary>
        /// Follows the same flag pattern as ExportHourCSV with three more options.
        /// returningandnewcustomer adds both customer columns together, and with every flag false
        /// only the time, branch name and branch code columns remain.
        /// </summary>
        public ExportDayCSV(bool inonly, bool outonly, bool outsidetrafficonly, bool turninrate, bool dwelltime, bool returningandnewcustomer)
        {
            Map(m => m.ValueDateTimeString).Name("Value Date Time");
            Map(m => m.BranchName).Name("Branch Name");
            if (inonly)
            {
                Map(m => m.ValueIn).Name("In");
            }
            if (outonly)
            {
                Map(m => m.ValueOut).Name("Out");
            }
            if (outsidetrafficonly)
            {
                Map(m => m.OutsideTraffic).Name("Outside Traffic");
            }
            if (turninrate)
            {
                Map(m => m.TurnInRate).Name("Turn In Rate");
            }
            if (dwelltime)
            {
                Map(m => m.AverageVisitDuration).Name("Dwell Time");
            }
            if (returningandnewcustomer)
            {
                Map(m => m.RealNewCustomer).Name("New Customer");
                Map(m => m.RealReturningCustomer).Name("Returning Customer");
            }
  
            Map(m => m.BranchCode).Name("Branch Code");
        }
    }

    public sealed class SalesConversionCSV : ClassMap<FFEPosTransactionDataViewModel>
    {
        public SalesConversionCSV()
        {
            // These headers have no spaces, for example "StoreCode", unlike the spaced headers of
            // the export maps.
            Map(m => m.BranchCode).Name("StoreCode");
            Map(m => m.ValueDateTimeString).Name("DateTime");
            Map(m => m.TransactionCount).Name("TotalTransactionQty");
            Map(m => m.SalesAmount).Name("TotalTransactionValue");
        }

    }


    public sealed class StaffHoursDataCSV : ClassMap<StaffHoursViewModel>
    {
        public StaffHoursDataCSV()
        {
            Map(m => m.BranchCode).Name("StoreCode");
            Map(m => m.ValueDateTimeString).Name("DateTime");
            Map(m => m.StaffCount).Name("StaffCount");
        }

    }

    public sealed class StoreFrontConversionMercuryCSV : ClassMap<StoreFrontConversionData3>
    {
        /// <summary>
        /// Uses the same header names as StoreFrontConversionCSV, but each date column is mapped a
        /// second time to attach the MercuryDateFromat converter. The outside-traffic, turn-in-rate
        /// and timestamp columns are absent.
        /// </summary>
        public StoreFrontConversionMercuryCSV()
        {
            Map(m => m.DateTimeStartString).Name("Interval start");
            Map(m => m.DateTimeStartString).TypeConverter<MercuryDateFromat>();
            Map(m => m.DateTimeEndString).Name("Interval stop");
            Map(m => m.DateTimeEndString).TypeConverter<MercuryDateFromat>();
            Map(m => m.CameraSerial).Name("Camera serial number");
            Map(m => m.CameraName).Name("Counter name");
            Map(m => m.ValueIn).Name("Pedestrians coming in");
            Map(m => m.ValueOut).Name("Pedestrians going out");
        }

    }
}
