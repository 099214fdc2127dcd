/*
 * Holds one camera's totals for one day. These include in and out counts, outside traffic, turn-in
 * rate, wifi counts, new, weekly and monthly customers with their MAC lists, average dwell time
 * and cross-shop figures. Date is stored as a long timestamp. The class implements three counting
 * interfaces, so shared code can read these values without knowing the concrete type.
 */
namespace TormeTo.Models
{
    public class FFReportSummaryDaily : TormeTo.Interface.IDailyCountingValues, TormeTo.Interface.ICountingandOutsideTraffic, TormeTo.Interface.ICountingValue
    {
        [System.ComponentModel.DataAnnotations.Key]
        public long ID { get; set; }

        /// <summary>
        /// Date and CameraId together form the unique index IX_Unique_Camera_Date, with Date first.
        /// The database therefore accepts only one row per camera per Date value, and inserting a
        /// second row fails.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Index("IX_Unique_Camera_Date", 1, IsUnique = true)]
        public long Date { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Index("IX_Unique_Camera_Date", 2, IsUnique = true)]
        public long CameraId { get; set; }

        public string CameraName { get; set; }
    
        public long BranchId { get; set; }

        public long CompanyId { get; set; }

        public int ValueIn { get; set; }

        public int ValueOut { get; set; }

        public int OutsideTraffic { get; set; }

        public double TurnInRate { get; set; }

        public int FifteenMinWifiCount { get; set; }

        public int ThirteenMinWifiCount { get; set; }

        public int OverWifiCount { get; set; }

        public int NewCustomer { get; set; }

        public int WeeklyCustomer { get; set; }

        public int MonthlyCustomer { get; set; }

        public string CustomerMacs { get; set; }

        public string WeeklyCustomerMacs { get; set; }

        public string MonthlyCustomerMacs { get; set; }

        public double AverageDwellTime { get; set; }

        public int CrossShopper1 { get; set; }

        public int CrossShopper2 { get; set; }

        public int CrossShopper3 { get; set; }

        public long TopCrossShop1 { get; set; }

        public long TopCrossShop2 { get; set; }

        public long TopCrossShop3 { get; set; }

        public string PatchStatus { get; set; }

        public int IsAggregated { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("CameraId")]
        public virtual FFCamera Camera { get; set; }
        /// <summary>
        /// Reading this converts the stored Date through Utility.ConvertToDateTime. Assigning it
        /// writes Date through Utility.ConvertToTimestamp, so both views stay in step. It is not a
        /// column.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped] public System.DateTime DateTime { get => TormeTo.Helper.Utility.ConvertToDateTime(Date); set => Date = TormeTo.Helper.Utility.ConvertToTimestamp(value); }
        /// <summary>
        /// ReportAccuracy and IsInaccurate are NotMapped, so they live only in memory and are lost
        /// when the row is reloaded.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped] public double ReportAccuracy { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped] public bool IsInaccurate { get; set; }
    }
}
