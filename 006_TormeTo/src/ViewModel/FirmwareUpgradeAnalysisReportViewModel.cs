/*
 * Shapes data for comparing counters before and after a firmware upgrade. It has a wide
 * per-counter record that also carries the request's filter choices, a graph series built from
 * parallel lists, and a table row of before and after values. No class computes anything:
 * differences, totals and counts are stored as the caller sets them.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.WebControls;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// Mixes result fields (counts, memory, storage, versions) with selection fields
    /// (selectedCameraFirmware, selectedNoCounter, selectedDaysBefore/After, MaxSkipCounter), so
    /// one object carries both the filters and a counter's results.
    /// </summary>
    public class FirmwareUpgradeAnalysisReportViewModel
    {
        public string BranchName { get; set; }
        public string CounterName { get; set; }
        public string CounterSerial { get; set; }
        public double BeforeUpgrade { get; set; }
        public double AfterUpgrade { get; set; }
        /// <summary>
        /// Not derived from BeforeUpgrade and AfterUpgrade; changing either of those leaves
        /// Difference as it was.
        /// </summary>
        public double Difference { get; set; }
        /// <summary>
        /// Serial and CounterSerial are separate fields, and nothing here links them.
        /// </summary>
        public string Serial { get; set; }
        public int WifiNotRunningCount { get; set; }
        public int RasPiNotRunningCount { get; set; }
        public int RebootCount { get; set; }
        public string CurrentVersion { get; set; }
        public long Memory { get; set; }
        public long Storage { get; set; }
        public int ValueIn { get; set; }
        public int Wifi { get; set; }
        public string CameraError { get; set; }
        public int CountingData { get; set; }
        public long ID { get; set; }
        public DateTime UpdatedDateTime { get; set; }
        public string CameraFirmwareVersion { get; set; }
        public int OutsideTraffic { get; set; }
        public long LastHeartBeat { get; set; }
        public DateTime DateTimeEntry { get; set; }
        public long entryId { get; set; }
        public long TimestampEntry { get; set; }
        public string selectedCameraFirmware { get; set; }
        public int selectedNoCounter { get; set; }
        public int timesSkipped { get; set; }
        public string CompanyCode { get; set; }
        public int MaxSkipCounter { get; set; }
        public int selectedDaysBefore { get; set; }
        public int selectedDaysAfter { get; set; }
    }

    public class FirmwareUpgradeAnalysisGraphViewModel
    {
        public string CounterSerial { get; set; }
        public string BranchCounterName { get; set; }
        public int VisitorTotal { get; set; }
        public string DateStr { get; set; }
        public int ValueIn { get; set; }
        public int Wifi { get; set; }
        public long ID { get; set; }
        /// <summary>
        /// These lists run parallel to DateTimeArray and entryId, with index i across all of them
        /// describing one reading. They must be filled together and kept the same length.
        /// </summary>
        public List<int> WifiArray { get; set; }
        public List<int> ValueInArray { get; set; }
        public List<long> MemoryArray { get; set; }
        public List<long> StorageArray { get; set; }
        public List<DateTime> DateTimeArray { get; set; }
        public List<long> entryId { get; set; }
        public string CounterName { get; set; }
    }

    /// <summary>
    /// Each metric is stored as a Before/After pair, such as ValueInBefore 120 and ValueInAfter
    /// 135. No change value is kept.
    /// </summary>
    public class FirmwareUpgradeAnalysisTableViewModel
    {
        public int NumberOfCamera { get; set; }
        public DateTime Date { get; set; }
        public string CameraFirmwareVersion { get; set; }
        public string BranchName { get; set; }
        public string CounterName { get; set; }
        public string CounterSerial { get; set; }
        public int WifiAfter { get; set; }
        public int ValueInAfter { get; set; }
        public long StorageAfter { get; set; }
        public long MemoryAfter { get; set; }
        public int WifiBefore { get; set; }
        public int ValueInBefore { get; set; }
        public long StorageBefore { get; set; }
        public long MemoryBefore { get; set; }
        public int RebootCount { get; set; }
        public int WifiNotRunningCount { get; set; }
        public int RasPiNotRunningCount { get; set; }
        public string CameraError { get; set; }
    }
}
