/*
 * Supplies the labels of the daily area report page as static getters, each forwarding to one
 * entry of the Language class in Language.Resources. Values are fetched on every read and never
 * stored here. The keys come from the Title_, Message_, Others_, Day_ and Metrics_ groups. In
 * every member the property suffix repeats the key name minus its group prefix, so the text behind
 * a member is found by searching the resource for that suffix.
 */
using Language.Resources;

namespace TormeTo.Helper
{
    /// <summary>
    /// The class is static and has no fields. Each member is independent, so members can be read in
    /// any order and none needs setting up first.
    /// </summary>
    public static class AreaDailyReport
    {

        public static string AreaDailyReport_AreaDailyReport
        {
            get { return Language.Resources.Language.Title_AreaDailyReport; }
        }

        public static string AreaDailyReport_ReportPeriod
        {
            get { return Language.Resources.Language.Message_ReportPeriod; }
        }

        public static string AreaDailyReport_AreaCounting
        {
            get { return Language.Resources.Language.Others_AreaCounting; }
        }

        public static string AreaDailyReport_MostCrowdedArea
        {
            get { return Language.Resources.Language.Others_MostCrowdedArea; }
        }

        public static string AreaDailyReport_MostQuietArea
        {
            get { return Language.Resources.Language.Others_MostQuietArea; }
        }

        public static string AreaDailyReport_HourlyTrendAreaProfiling
        {
            get { return Language.Resources.Language.Others_HourlyTrendAreaProfiling; }
        }

        /// <summary>
        /// Others_Area, singular, is a different key from the Others_Area_s that
        /// AreaConfiguration_Area_s reads.
        /// </summary>
        public static string AreaDailyReport_Area
        {
            get { return Language.Resources.Language.Others_Area; }
        }

        /// <summary>
        /// Today and Yesterday come from the Day_ group rather than the Others_ group used by the
        /// surrounding members.
        /// </summary>
        public static string AreaDailyReport_Today
        {
            get { return Language.Resources.Language.Day_Today; }
        }

        public static string AreaDailyReport_Yesterday
        {
            get { return Language.Resources.Language.Day_Yesterday; }
        }

        /// <summary>
        /// Changes and LastWeekSameDay are separate Others_ keys. Rewording the day labels above
        /// does not touch them.
        /// </summary>
        public static string AreaDailyReport_Changes
        {
            get { return Language.Resources.Language.Others_Changes; }
        }

        public static string AreaDailyReport_LastWeekSameDay
        {
            get { return Language.Resources.Language.Others_LastWeekSameDay; }
        }

        public static string AreaDailyReport_AreaProfile
        {
            get { return Language.Resources.Language.Others_AreaProfile; }
        }

        /// <summary>
        /// Others_Name is also read by KnowledgeCenter_Name, so rewording it changes both pages.
        /// </summary>
        public static string AreaDailyReport_Name
        {
            get { return Language.Resources.Language.Others_Name; }
        }

        /// <summary>
        /// Others_FromUpperCase is its own key, and this class exposes no other From variant.
        /// </summary>
        public static string AreaDailyReport_FromUpperCase
        {
            get { return Language.Resources.Language.Others_FromUpperCase; }
        }

        public static string AreaDailyReport_SelectArea
        {
            get { return Language.Resources.Language.Others_SelectArea; }
        }

        public static string AreaDailyReport_To
        {
            get { return Language.Resources.Language.Others_To; }
        }

        /// <summary>
        /// This is a separate Message_ entry from Others_To, so rewording the To label does not
        /// change this text.
        /// </summary>
        public static string AreaDailyReport_ToAreaIsRequired
        {
            get { return Language.Resources.Language.Message_ToAreaIsRequired; }
        }

        public static string AreaDailyReport_AddNewCategory
        {
            get { return Language.Resources.Language.Others_AddNewCategory; }
        }

        public static string AreaDailyReport_Comment
        {
            get { return Language.Resources.Language.Others_Comment; }
        }

        /// <summary>
        /// Others_Close is the same entry read by the Close member of five other helper classes in
        /// this namespace.
        /// </summary>
        public static string AreaDailyReport_Close
        {
            get { return Language.Resources.Language.Others_Close; }
        }

        public static string AreaDailyReport_SaveChanges
        {
            get { return Language.Resources.Language.Others_SaveChanges; }
        }

        /// <summary>
        /// This is the one member here drawn from the Metrics_ group. The Visitors member below
        /// reads a different key, Others_Visitors.
        /// </summary>
        public static string AreaDailyReport_NoofVisitor
        {
            get { return Language.Resources.Language.Metrics_NoofVisitor; }
        }

        public static string AreaDailyReport_Visitors
        {
            get { return Language.Resources.Language.Others_Visitors; }
        }

        /// <summary>
        /// Option reads a Message_ key, while Branch and Apply below read Others_ keys.
        /// </summary>
        public static string AreaDailyReport_Option
        {
            get { return Language.Resources.Language.Message_Option; }
        }

        public static string AreaDailyReport_Branch
        {
            get { return Language.Resources.Language.Others_Branch; }
        }

        public static string AreaDailyReport_Apply
        {
            get { return Language.Resources.Language.Others_Apply; }
        }


    }
}
