using TormeTo.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    /// <summary>
    /// Menu and report page registry. pageID is a unique business id, separate from the ID key.
    /// </summary>
    public class Pages
    {
        [Key]
        public int ID { get; set; }
        [Index(IsUnique = true)]
        public int pageID { get; set; }

        public string ActionName { get; set; }
        public string ControllerName { get; set; }
        public string Description { get; set; }
        public string Logo { get; set; }
        public string Group { get; set; }
        public bool UserDefault { get; set; }
        public bool AdminDefault { get; set; }
        public bool ResellerDefault { get; set; }

        /// <summary>
        /// can be either retail or mall
        /// </summary>
        public bool CompanyDefault { get; set; }

        // Default Bookmark Params
        public string paramString { get; set; }

        public int sortOrder { get; set; }

        public string subGroup { get; set; }

        /// <summary>
        /// 20170628 - separate page between mall and retail
        /// </summary>
        public string AccType { get; set; }

        /// <summary>
        /// 2017-03-07 - set default page
        /// </summary>
        public string DefaultPage { get; set; }

        /// <summary>
        /// 2017-11-07 - 0 = not showing, 1 = showing
        /// </summary>
        public int emailSchedulerStatus { get; set; }

        /// <summary>
        /// 2017-11-07 - (daily = d, weekly = w, monthly = m) (My email scheculer frequency)
        /// </summary>
        public string frequency { get; set; }

        /// <summary>
        /// 2017-11-07 - (count = count, dwell = dwell, heatmap = heatmap, zone = zone) (My email scheculer report type)
        /// </summary>
        public string reportType { get; set; }

        /// <summary>
        /// 2017-11-21 - for group sorting
        /// </summary>
        public int GroupSort { get; set; }

        /// <summary>
        /// 2018-01-17 for report level
        /// </summary>
        public ReportLevel reportLevel { get; set; }

        /// <summary>
        /// 2018-03-05 - set page as Delete
        /// </summary>
        public bool IsDeleted { get; set; }

        public bool MetaOnly { get; set; }

        /// <summary>
        /// Based on this property, we will generate the model name to send parameters.
        /// </summary>
        [Column(TypeName = "VARCHAR")]
        [StringLength(50)]
        public string TelerikModelName { get; set; }

        public static List<Pages> GetDefaultPages()
        {
            // Seed rows that give explicit IDs, so they must not clash with existing keys when
            // inserted.
            return new List<Pages>()
            {
                // OLD ID      pageId          ControllerName      ActionName        Description         Group      Col
                 CreateDefaultPages(1,        1101,                "FensaTix",      "CompanyOverview",  "My Dashboard",               "Dashboard",                 0, 0),
                 CreateDefaultPages(214,      1704,                "FensaTix",      "ControlPanelSettingPage", "Company",              "Setting",          5, 0),
                 CreateDefaultPages(63,       1701,                "Account",          "UserList",              "Users",                  "Setting",          5, 4),
            };
        }


        /// <summary>
        /// Every seeded page gets admin and user access by default for both retail and mall
        /// accounts; reseller and company defaults stay false.
        /// </summary>
        private static Pages CreateDefaultPages(int ID,
                                                int pageID,
                                                string ControllerName,
                                                string ActionName,
                                                string Description,
                                                string Group,
                                                int GroupSort,
                                                int sortOrder)
        {
            return new Pages
            {
                ID = ID,
                pageID = pageID,
                ControllerName = ControllerName,
                ActionName = ActionName,
                Description = Description,
                Group = Group,
                GroupSort = GroupSort,
                sortOrder = sortOrder,
                AdminDefault = true,
                UserDefault = true,
                AccType="Retail,Mall"
            };
        }

    }
}
