/*
 * Defines store-front conversion rows at three levels of detail, plus ranking, per-camera average,
 * combined and store-picker types. Data holds a DateTime, Data2 holds the same counts with the
 * time as a string, and Data3 adds start and end strings, camera identity, a long DateTime and
 * new, weekly and monthly customer counts. StoreFrontConversionCombine pairs Data3 rows with day
 * counting rows, and the two lists are filled separately.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class StoreFrontConversionData
    {
        public DateTime DateTime { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public int OutsideTraffic { get; set; }
        /// <summary>
        /// Stored as given; it is not computed here from ValueIn and OutsideTraffic.
        /// </summary>
        public double TurnInRate { get; set; }
    }

    public class StoreFrontConversionData2
    {
        public string DateTime { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public int OutsideTraffic { get; set; }
        public double TurnInRate { get; set; }
    }

    public class StoreFrontConversionData3
    {
        public string DateTimeStartString { get; set; }
        public string DateTimeEndString { get; set; }
        public string CameraSerial { get; set; }
        public string CameraName { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public int OutsideTraffic { get; set; }
        public double TurnInRate { get; set; }
        public long DateTime { get; set; }
        public int NewCustomer { get; set; }
        public int WeeklyCustomer { get; set; }
        public int MonthlyCustomer { get; set; }
        public string branchCode { get; set; }
    }

    /// <summary>
    /// The ranking figures are floats, while TurnInRate in the rows is a double, so copying a rate
    /// in narrows it.
    /// </summary>
    public class StoreFrontConvertionDataRanking
    {
        public int ranking { get; set; }
        public float highest { get; set; }
        public float average { get; set; }
        public float lowest { get; set; }
        public float thisStore { get; set; }
        public int totalBranch { get; set; }
    }

    public class CameraAverageTurnInRate
    {
        public string camera { get; set; }
        public float averageTurnInRate { get; set; }
    }

    public class StoreFrontConversionCombine
    {
        public List<StoreFrontConversionData3> StoreFrontConversion { get; set; }
        public List<FFCameraCountingValueDayViewModel> Countings { get; set; }
    }

    /// <summary>
    /// IDs are strings here, unlike the long IDs in the other rows.
    /// </summary>
    public class StoreFrontConversionStoreViewModel
    {
        public string id { get; set; }
        public string Name { get; set; }
        public string branchId { get; set; }
        public string branchCode { get; set; }
    }
}
