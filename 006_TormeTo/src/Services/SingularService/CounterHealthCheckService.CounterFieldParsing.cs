/*
 * Turns stored counter text fields into display values: a bracketed remark from a commission
 * record, the operating-hour schedule for the counter's local day, and a success flag with a
 * formatted timestamp from a status string. The three methods share no state and can be called in
 * any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TormeTo.Models;
using TormeTo.ViewModel;
using TormeTo.Helper;


namespace TormeTo.Services.SingularService
{
    public partial class CounterHealthCheckService : ICounterHealthCheckService
    {

        /// <summary>
        /// Builds "[staff remark]\nrepair remark", using an empty string for each remark that is
        /// missing; for example "A" and "B" give "[A]\nB", and no commission gives "[]\n".
        /// </summary>
        public string GetCounterRMAInternalRemark(FFCommission ffCommission = null)
        {
            string rmaStaffRemark = "";
            string rmaRepairRemark = "";
            string filterAuditTrail = "";


            if (!ffCommission.IsNull())
            {
                rmaStaffRemark = !ffCommission.externalRemarkReason.IsNullOrEmpty() ? ffCommission.externalRemarkReason : "";
                rmaRepairRemark = !ffCommission.RepairRemark.IsNullOrEmpty() ? ffCommission.RepairRemark : "";

            }

            filterAuditTrail = "[" + rmaStaffRemark + "]\n" + rmaRepairRemark;
            return filterAuditTrail;

        }

        /// <summary>
        /// A null or empty string returns an empty view model, and the sentinel text returns null.
        /// Otherwise the string holds day/time pairs such as "1|09:00-17:00|2|Off|", and the start
        /// and end times are placed on the counter's local date.
        /// </summary>
        public CounterOperatingHourViewModel GetCounterOperatingHour(DateTime CounterLocalDateTime, string operatingHourString = null)
        {
            CounterOperatingHourViewModel result = new CounterOperatingHourViewModel();

            if (!string.IsNullOrEmpty(operatingHourString))
            {
                if (operatingHourString.Equals("Operating hour not set"))
                {
                    result = null;
                }
                else
                {
                    // DayOfWeek counts Sunday as 0 through Saturday as 6, so the stored day
                    // numbers must follow the same scheme to match.
                    int CounterLocalDateTimeDay = (int)CounterLocalDateTime.DayOfWeek;

                    // Dropping empty pieces removes the trailing "|", so the example gives
                    // ["1","09:00-17:00","2","Off"]. This list must have an even count, because
                    // the loop reads entry j+1.
                    List<string> FilterOperatingHourArray = operatingHourString.Split('|').Where(w => !string.IsNullOrEmpty(w)).ToList();

                    result.OperatingHourList = new List<FFBranchOperatingHourViewModel>();

                    //Get CounterLocalDateTime day and time
                    for (var j = 0; j < FilterOperatingHourArray.Count; j = j + 2)
                    {
                        FFBranchOperatingHourViewModel OperatingHourViewModel = new FFBranchOperatingHourViewModel();
                        OperatingHourViewModel.Day = Int32.Parse(FilterOperatingHourArray[j]);

                        var TimeOperatingHour = FilterOperatingHourArray[j + 1];
                        // Any time text containing "Off" marks a day off, and that entry keeps no
                        // start or end time.
                        OperatingHourViewModel.isDayOff = TimeOperatingHour.Contains("Off") ? true : false;

                        if (!OperatingHourViewModel.isDayOff)
                        {
                            OperatingHourViewModel.StringStartTime = TimeOperatingHour.Split('-')[0];
                            OperatingHourViewModel.StartTime = new DateTime(CounterLocalDateTime.Year, CounterLocalDateTime.Month, CounterLocalDateTime.Day, Int32.Parse(OperatingHourViewModel.StringStartTime.Split(':')[0]), Int32.Parse(OperatingHourViewModel.StringStartTime.Split(':')[1]), 0);

                            OperatingHourViewModel.StringEndTime = TimeOperatingHour.Split('-')[1];
                            OperatingHourViewModel.EndTime = new DateTime(CounterLocalDateTime.Year, CounterLocalDateTime.Month, CounterLocalDateTime.Day, Int32.Parse(OperatingHourViewModel.StringEndTime.Split(':')[0]), Int32.Parse(OperatingHourViewModel.StringEndTime.Split(':')[1]), 0);
                        }
                        result.OperatingHourList.Add(OperatingHourViewModel);
                    }


                    //Get the Operating Hour of the Counter
                    List<FFBranchOperatingHourViewModel> filterOperatingHour = result.OperatingHourList.Where(w => w.Day == CounterLocalDateTimeDay).ToList();

                    List<string> tempOperatingHourAry = new List<string>();
                    foreach (var x in filterOperatingHour)
                    {
                        // A day-off entry has null times and concatenates to "-". Several ranges
                        // on one day join as "09:00-12:00 | 13:00-17:00".
                        tempOperatingHourAry.Add(x.StringStartTime + "-" + x.StringEndTime);
                    }

                    result.CounterSpecificOperatingHour = String.Join(" | ", tempOperatingHourAry);
                }
            }

            return result;
        }

        public CounterParamStatusViewModel ParseCounterParamStatus(string counterParamStatusString = null)
        {
            CounterParamStatusViewModel result = new CounterParamStatusViewModel();

            try
            {
                // The first field is the status code and the third is a timestamp. The second
                // field is never read.
                List<string> splitCounterParamStatusString = counterParamStatusString.Split('|').ToList();
                result.IsSuccessful = splitCounterParamStatusString[0] == "1" ? true : false;
                // The date is parsed only for status "0" or "1", and it is shown as year,
                // abbreviated month, day and 24-hour time. Any other code shows "-".
                result.LastUpdatedDateTimeString = (splitCounterParamStatusString[0] == "0" || splitCounterParamStatusString[0] == "1") ?
                DateTime.Parse(splitCounterParamStatusString[2]).ToString("yyyy-MMM-dd HH:mm") : "-";
            }

            catch (Exception)
            {
                // A null input, a missing field or an unparsable date all end here, so callers
                // receive null instead of an exception.
                result = null;
            }

            return result;
        }
    }
}
