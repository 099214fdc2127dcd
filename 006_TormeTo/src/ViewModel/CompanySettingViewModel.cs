/*
 * Two settings carriers with no logic of their own. CompanySettingViewModel gathers export,
 * import, SMTP, SQL account and display options, and uses the SSLType enum for SMTP security.
 * ComSettinPage is a smaller shape that adds account-type choices, release flags, currency and
 * thresholds, and it embeds the counter settings. The two types share several members, such as
 * FirstDayOfWeek, the SMTP fields and cameraUpdate, but no mapping between them is defined here.
 */
using TormeTo.Enums;
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class CompanySettingViewModel
    {
        public long CompanyId { get; set; }
        public string FTPServer { get; set; }
        public string FTPDirectory { get; set; }
        public string FTPUsername { get; set; }
        public string FTPPassword { get; set; }
        public Boolean ExportVisitor { get; set; }
        public Boolean ExportOutsideTraffic { get; set; }
        public Boolean ExportTurnInRate { get; set; }
        public Boolean ExportDwellTime { get; set; }
        public Boolean ExportReturningCustomer { get; set; }
        public Boolean ExportCrossShopping { get; set; }
        /// <summary>
        /// The min and max bounds are two independent ints, and nothing in the class keeps Min at
        /// or below Max.
        /// </summary>
        public int DwellTimeCategoriesMin { get; set; }
        public int DwellTimeCategoriesMax { get; set; }
        public Boolean SectionSalesConversion { get; set; }
        public Boolean SectionStaffPlanning { get; set; }
        public Boolean SectionZoneAnalytic { get; set; }
        public string FirstDayOfWeek { get; set; }
        public string DateFormat { get; set; }
        public string FinancialWeekDate { get; set; }
        public bool ExportVisitorOut { get; set; }
        /// <summary>
        /// WeeklyorDaily is a free string rather than an enum, so its allowed values are decided by
        /// the code that reads it.
        /// </summary>
        public string WeeklyorDaily { get; set; }
        public string ImportFTPServer { get; set; }
        public string ImportFTPDirectory { get; set; }
        public string ImportFTPUsername { get; set; }
        public string ImportFTPPassword { get; set; }
        public string ImportWeeklyorDaily { get; set; }
        public bool fromImport { get; set; }
        public bool AutoScheduler { get; set; }
        public bool SMTPUse { get; set; }
        public string SMTPServer { get; set; }
        public int SMTPPort { get; set; }
        /// <summary>
        /// Typed here as the SSLType enum, while ComSettinPage stores the same setting as an int.
        /// Copying between the two needs an explicit cast, because C# has no implicit enum-to-int
        /// conversion.
        /// </summary>
        public SSLType SMTPUseSSL { get; set; }
        public bool SMTPRequiredAuthentication { get; set; }
        public string SMTPUsername { get; set; }
        public string SMTPPassword { get; set; }
        public string SMTPFrom { get; set; }
        public string FootfallFTPUsername { get; set; }
        public string FootfallFTPPassword { get; set; }
        public string SQLAccountUsername { get; set; }
        public string SQLAccountPassword { get; set; }

        public bool ImportAutoScheduler { get; set; }

        /// <summary>
        /// ImportPort is a string, unlike the int SMTPPort, so it must be parsed before it can be
        /// used as a number.
        /// </summary>
        public string ImportPort { get; set; }

        public int cameraUpdate { get; set; }
        public int camNumber { get; set; }

        public int siteNumber { get; set; }

        public string reDirect { get; set; }

        public bool isRemoteAccess { get; set; }
        public string encryptionMode { get; set; }
        public string dataConnectionType { get; set; }
    }

    public class ComSettinPage
    {
        public string companyName { get; set; }
        public string FirstDayOfWeek { get; set; }
        public string dateFormat { get; set; }
        public string StartOfFinancialWeek { get; set; }
        public int cameraUpdate { get; set; }

        public bool SMTPUse { get; set; }
        public string SMTPServer { get; set; }
        public int SMTPPort { get; set; }
        public int SMTPUseSSL { get; set; }
        public bool SMTPRequiredAuthentication { get; set; }
        public string SMTPUsername { get; set; }
        public string SMTPPassword { get; set; }
        public string SMTPFrom { get; set; }
        public string sqlU { get; set; }
        public string sqlP { get; set; }

        /// <summary>
        /// Embeds the company's counter settings as one object, which stays null unless the code
        /// building the page assigns it.
        /// </summary>
        public CompanyCounterSettingViewModel comCounterSettin { get; set; }
        /// <summary>
        /// AccType holds the list of choices and MyAccType holds the current choice as a string;
        /// nothing here checks that the current choice is in the list.
        /// </summary>
        public string[] AccType { get; set; }
        public string MyAccType { get; set; }

        public bool optOutUpdate { get; set; }

        public bool betaRelease { get; set; }

        public string currency { get; set; }
        public string CompanyCode { get; set; }

        public int wifiRadius { get; set; }
        public int wifithreshold { get; set; }
        public int shopperthreshold { get; set; }

    }
}
