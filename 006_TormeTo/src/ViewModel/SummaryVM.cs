/*
 * Defines hourly and per-minute summary rows for a camera. Each row holds in and out counts,
 * outside traffic, turn-in rate, sales and transaction figures, heatmap and customer-service dwell
 * values, branch identity and an optional camera view model. The two classes share these data
 * fields but name their has-data flags differently. Only SummaryHourlyVM adds alias properties
 * sharing storage with CameraId, ValueIn, ValueOut and OutsideTraffic, so code using either name
 * sees one value. Its EndHourDateTime is the only value derived by calculation.
 */
using System;

namespace TormeTo.ViewModel
{
    public class SummaryHourlyVM
    {
        /// <summary>
        /// Date and Timestamp are 64-bit integers stored apart from ValueDateTime and
        /// ValueDateTimeString; nothing here keeps the four in step.
        /// </summary>
        public Int64 Date { get; set; }
        public Int32 Day { get; set; }		
        /// <summary>
        /// Hour is a string, so sorting or arithmetic on it needs parsing first.
        /// </summary>
        public string Hour { get; set; }
        public bool IsWeekend { get; set; }
        /// <summary>
        /// The has-data flags are Int32, not bool, so any integer can be stored in them.
        /// </summary>
        public Int32 ThisHourHasData { get; set; }
        public string CameraName { get; set; }        
        public double InOutDiscrepancy { get; set; }
        public double InChangesPattern { get; set; }
        public double OutChangesPattern { get; set; }
        public double OutsideTrafficChangesPattern { get; set; }
        public Int32 ThisDayHasData { get; set; }		
		public Int64 BranchId { get; set; }
        public DateTime ValueDateTime { get; set; }
        public string ValueDateTimeString { get; set; }
        public Int64 CameraId { get; set; }
        public Int32 ValueIn { get; set; }
        public Int32 ValueOut { get; set; }
        /// <summary>
        /// These second in and out counts are independent of ValueIn and ValueOut; the aliases
        /// below read and write only the first pair.
        /// </summary>
        public Int32 ValueIn2 { get; set; }
        public Int32 ValueOut2 { get; set; }
        public Int32 OutsideTraffic { get; set; }
        public double TurnInRate { get; set; }
        public string BranchName { get; set; }
        public string BranchCode { get; set; }
        //=========================add new field of sales and transaction count
        public Int32 TransactionCount { get; set; }
        /// <summary>
        /// The numbered transaction, sales and average-amount fields are separate stored values; no
        /// average is computed from sales and transactions here.
        /// </summary>
        public Int32 TransactionCount2 { get; set; }
        public Int32 TransactionCount3 { get; set; }
        public double SalesConversion { get; set; }
        public double SalesAmount { get; set; }
        public double SalesAmount2 { get; set; }
        public double SalesAmount3 { get; set; }
        public Int64 Timestamp { get; set; }
        public double AverageAmount { get; set; }
        public double AverageAmount2 { get; set; }
        public double AverageAmount3 { get; set; }
        public string PatchStatus { get; set; }
        /// <summary>
        /// These double forms are stored apart from ValueIn and ValueOut, so setting one does not
        /// change the other.
        /// </summary>
        public double ValueInDouble { get; set; }
        public double ValueOutDouble { get; set; }
        //Heatmap Percentage Data
        public Int32 HeatMapStay { get; set; }
        public Int32 HeatMapPassBy { get; set; }
        public double HeatMapAvgDwell { get; set; }
        /// <summary>
        /// Each ...Min field is stored separately from its companion dwell or time value; no
        /// conversion between them runs in this class.
        /// </summary>
        public double HeatMapAvgDwellMin { get; set; }
        // ROI Heat Map
        public Int32 ROIHeatMapStay { get; set; }
        public Int32 ROIHeatMapPassBy { get; set; }
        public double ROIHeatMapAvgDwell { get; set; }
        public double ROIHeatMapAvgDwellMin { get; set; }
        //Customer Service Heatmap
        public double CustomerServiceHeatMapAvgDwell { get; set; }
        public double ROICustomerServiceHeatMapAvgDwell { get; set; }
        public double StaffRespondTime { get; set; }
        public double StaffServeTime { get; set; }
        public double CustomerServiceHeatMapAvgDwellMin { get; set; }
        public double ROICustomerServiceHeatMapAvgDwellMin { get; set; }
        public double StaffRespondTimeMin { get; set; }
        public double StaffServeTimeMin { get; set; }
        // Manual Zone ID
        public string ManualZoneID { get; set; }
		
		public Int32 isAlive { get; set; }
        //============Camera
        public virtual FFCameraViewModel Camera { get; set; }

        /// <summary>
        /// This shares storage with CameraId: setting FFCameraIDKey to 7 makes CameraId read 7, and
        /// the reverse also holds.
        /// </summary>
        public Int64 FFCameraIDKey { get => CameraId; set => CameraId = value; }
        /// <summary>
        /// This is recomputed on each read as one hour after ValueDateTime, so 10:00 gives 11:00.
        /// It has no setter; change ValueDateTime instead.
        /// </summary>
        public DateTime EndHourDateTime => ValueDateTime.AddHours(1);
        /// <summary>
        /// These aliases read and write ValueIn and ValueOut only, never ValueIn2, ValueOut2 or the
        /// double forms.
        /// </summary>
        public Int32 NumberOfPersonHourIn { get => ValueIn; set => ValueIn = value; }
        public Int32 NumberOfPersonHourOut { get => ValueOut; set => ValueOut = value; }
        /// <summary>
        /// This shares storage with OutsideTraffic.
        /// </summary>
        public Int32 SummaryHourlyNGO { get => OutsideTraffic; set => OutsideTraffic = value; }
    }

    /// <summary>
    /// This is the per-minute counterpart with the same data fields, flagged by ThisMinuteHasData
    /// and ThisHourHasData. It has none of the hourly class's aliases or its computed end time.
    /// </summary>
    public class SummaryMinuteVM
    {
        public Int64 Date { get; set; }
        public Int32 Day { get; set; }
        public string Hour { get; set; }
        public bool IsWeekend { get; set; }
        public Int32 ThisMinuteHasData { get; set; }
        public string CameraName { get; set; }
        public double InOutDiscrepancy { get; set; }
        public double InChangesPattern { get; set; }
        public double OutChangesPattern { get; set; }
        public double OutsideTrafficChangesPattern { get; set; }
        public Int32 ThisHourHasData { get; set; }
        public Int64 BranchId { get; set; }
        public DateTime ValueDateTime { get; set; }
        public string ValueDateTimeString { get; set; }
        public Int64 CameraId { get; set; }
        public Int32 ValueIn { get; set; }
        public Int32 ValueOut { get; set; }
        public Int32 ValueIn2 { get; set; }
        public Int32 ValueOut2 { get; set; }
        public Int32 OutsideTraffic { get; set; }
        public double TurnInRate { get; set; }
        public string BranchName { get; set; }
        public string BranchCode { get; set; }
        //=========================add new field of sales and transaction count
        public Int32 TransactionCount { get; set; }
        public Int32 TransactionCount2 { get; set; }
        public Int32 TransactionCount3 { get; set; }
        public double SalesConversion { get; set; }
        public double SalesAmount { get; set; }
        public double SalesAmount2 { get; set; }
        public double SalesAmount3 { get; set; }
        public Int64 Timestamp { get; set; }
        public double AverageAmount { get; set; }
        public double AverageAmount2 { get; set; }
        public double AverageAmount3 { get; set; }
        public string PatchStatus { get; set; }
        public double ValueInDouble { get; set; }
        public double ValueOutDouble { get; set; }
        //Heatmap Percentage Data
        public Int32 HeatMapStay { get; set; }
        public Int32 HeatMapPassBy { get; set; }
        public double HeatMapAvgDwell { get; set; }
        public double HeatMapAvgDwellMin { get; set; }
        // ROI Heat Map
        public Int32 ROIHeatMapStay { get; set; }
        public Int32 ROIHeatMapPassBy { get; set; }
        public double ROIHeatMapAvgDwell { get; set; }
        public double ROIHeatMapAvgDwellMin { get; set; }
        //Customer Service Heatmap
        public double CustomerServiceHeatMapAvgDwell { get; set; }
        public double ROICustomerServiceHeatMapAvgDwell { get; set; }
        public double StaffRespondTime { get; set; }
        public double StaffServeTime { get; set; }
        public double CustomerServiceHeatMapAvgDwellMin { get; set; }
        public double ROICustomerServiceHeatMapAvgDwellMin { get; set; }
        public double StaffRespondTimeMin { get; set; }
        public double StaffServeTimeMin { get; set; }
        // Manual Zone ID
        public string ManualZoneID { get; set; }

        public Int32 isAlive { get; set; }
        //============Camera
        public virtual FFCameraViewModel Camera { get; set; }

    }
}
