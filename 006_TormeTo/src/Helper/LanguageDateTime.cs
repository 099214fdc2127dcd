/*
 * Exposes date, time and weekday labels as static string properties, each forwarding to a member
 * of Language.Resources.Language. Because every getter is expression-bodied, the lookup runs on
 * each read and nothing is captured when the class loads.
 */
using System.Web;

namespace TormeTo.Helper
{
    public static class LanguageDateTime
    {
        public static string DateTime_Date => Language.Resources.Language.Date_Date;
        public static string DateTime_Day => Language.Resources.Language.Day_Day;
        public static string DateTime_Hourly => Language.Resources.Language.Time_Hourly;
        public static string DateTime_Week => Language.Resources.Language.Others_Week;
        /// <summary>
        /// DateTime_Mins reads Others_mins, while DateTime_mins below reads Time_mins. The two
        /// names differ only in case, and callers get whichever entry matches the exact casing they
        /// write.
        /// </summary>
        public static string DateTime_Mins => Language.Resources.Language.Others_mins;
        public static string DateTime_HourLower => Language.Resources.Language.Time_hour1;
        public static string DateTime_min => Language.Resources.Language.Time_min;
        public static string DateTime_mins => Language.Resources.Language.Time_mins;

        public static string DateTime_Sun => Language.Resources.Language.Day_Sun;
        public static string DateTime_Mon => Language.Resources.Language.Day_Mon;
        public static string DateTime_Tue => Language.Resources.Language.Day_Tue;
        public static string DateTime_Wed => Language.Resources.Language.Day_Wed;
        public static string DateTime_Thu => Language.Resources.Language.Day_Thu;
        public static string DateTime_Fri => Language.Resources.Language.Day_Fri;
        public static string DateTime_Sat => Language.Resources.Language.Day_Sat;
    }
}
