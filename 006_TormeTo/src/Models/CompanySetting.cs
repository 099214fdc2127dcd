/*
 * Holds one row of company-wide preferences, keyed by company. It covers export and import FTP
 * details, which metrics get exported, report sections, date and week conventions, SMTP mail
 * options, account flags, and wifi and occupancy thresholds. The constructor seeds only some
 * fields. The rest keep the C# defaults of false, zero or null until they are assigned.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    public class CompanySetting
    {

        /// <summary>
        /// Only these fields get explicit defaults: the export FTP strings, the financial week
        /// date, the update opt-out, the currency, and the wifi, shopper and occupancy values. The
        /// import FTP, SMTP, footfall FTP and SQL account strings start as null. The dwell-time
        /// category bounds and the SMTP port start at zero.
        /// </summary>
        public CompanySetting()
        {

            FTPServer = "";
            FTPDirectory = "";
            FTPUsername = "";
            FTPPassword = "";

            // The financial week anchor is a string, not a DateTime. Because the first part is 29,
            // it can only be read day-first, so any reader must parse it with a day/month/year
            // format.
            FinancialWeekDate = "29/12/2014";
            optOutUpdate = false;
            currency = "USD";

            wifiRadius = 100;
            wifithreshold = -80;
            shopperthreshold = -65;
            OccupancyControl = 0; //0 - max 100 - min        

        }

        /// <summary>
        /// CompanyId is both the primary key and the foreign key, which gives each company at most
        /// one settings row.
        /// </summary>
        [Key]
        public long CompanyId { get; set; }
        [ForeignKey("CompanyId")]
        public virtual Company Company { get; set; }
        public string FTPServer { get; set; }
        public string FTPDirectory { get; set; }
        public string FTPUsername { get; set; }
        public string FTPPassword { get; set; }
        public bool ExportVisitor { get; set; }
        public bool ExportOutsideTraffic { get; set; }
        public bool ExportTurnInRate { get; set; }
        public bool ExportDwellTime { get; set; }
        public bool ExportReturningCustomer { get; set; }
        public bool ExportCrossShopping { get; set; }
        public int DwellTimeCategoriesMin { get; set; }
        public int DwellTimeCategoriesMax { get; set; }
        public bool SectionSalesConversion { get; set; }
        public bool SectionStaffPlanning { get; set; }
        public bool SectionZoneAnalytic { get; set; }
        public string FirstDayOfWeek { get; set; }
        public string DateFormat { get; set; }
        public string FinancialWeekDate { get; set; }
        public bool ExportVisitorOut { get; set; }
        public string WeeklyorDaily { get; set; }
        public string ImportFTPServer { get; set; }
        public string ImportFTPDirectory { get; set; }
        public string ImportFTPUsername { get; set; }
        public string ImportFTPPassword { get; set; }
        public string ImportWeeklyorDaily { get; set; }
        public bool AutoScheduler { get; set; }
        public bool SMTPUse { get; set; }
        public string SMTPServer { get; set; }
        public int SMTPPort { get; set; }
        /// <summary>
        /// The SSL choice is stored as the SSLType enum from TormeTo.Enums rather than as a bool,
        /// unlike the other SMTP switches.
        /// </summary>
        public Enums.SSLType SMTPUseSSL { get; set; }
        public bool SMTPRequiredAuthentication { get; set; }
        public string SMTPUsername { get; set; }
        public string SMTPPassword { get; set; }
        public string SMTPFrom { get; set; }
        public string FootfallFTPUsername { get; set; }
        public string FootfallFTPPassword { get; set; }
        public string SQLAccountUsername { get; set; }
        public string SQLAccountPassword { get; set; }
        public bool ImportautoScheduler { get; set; }
        public int cameraUpdate { get; set; } //0 - auto 1 - manual (default - 0)
        public int accType { get; set; } //0 - premium 1 - free     
        public bool isRemoteAccess { get; set; }

        public int hcHourThreshold { get; set; }

        public bool optOutUpdate { get; set; }

        public bool betaRelease { get; set; }
        public string currency { get; set; }   

        public int wifiRadius { get; set; }
        public int wifithreshold { get; set; }
        public int shopperthreshold { get; set; }
        public int OccupancyControl { get; set; }
    }
}
