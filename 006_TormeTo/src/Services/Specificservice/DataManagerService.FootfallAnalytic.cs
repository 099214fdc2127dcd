/*
 * Answers one footfall metric request, chosen by its metric code, and returns it in a
 * ReturnDataVM. Depending on the code, Data holds a raw event count, a sum over counting records,
 * one data object per counting record, or a percentage. The footfall codes also carry a fixed
 * daily target. Any exception is caught and turned into the result's Message, so callers get an
 * object back and never an exception.
 */
using TormeTo.Services.MongoService;
using System.Collections.Generic;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel.DataManagerVM;
using TormeTo.Services.SingularService;
using TormeTo.Services.Specificservice;
using System;
using System.Linq;
using TormeTo.Enums;
using TormeTo.ViewModel;

namespace TormeTo.Services.SpecificService
{
    public partial class DataManagerService : IDataManagerService
    {
        /// <summary>
        /// A metric code that no case matches leaves Data unset and Message empty.
        /// </summary>
        private ReturnDataVM FootfallAnalytic(DataRetrieverTypeVM dataToObtain)
        {
            // This fixed target is attached to FA01L, FA01T and FA01A, and FA01_DT returns it as
            // its only Data.
            var DailyTarget = 1500;
            var toReturn = new ReturnDataVM();
            try
            {
                switch (dataToObtain.MetricCodeEnum)
                {
                    case MetricCode.FA01L: //           ForVisitor - Footfall today          - Count
                        // This overwrites the caller's request dates, so any range the caller
                        // passed for FA01L is ignored.
                        dataToObtain.StartDateTime = GetStartOfCurrentTimeZoneDate(dataToObtain.TimeZoneInfo);
                        // AddDays(1).AddMinutes(-1) ends the window at 23:59 of the same local
                        // day, for example 00:00 to 23:59.
                        dataToObtain.EndDateTime = dataToObtain.StartDateTime.AddDays(1).AddMinutes(-1);
                        toReturn.DailyTarget = DailyTarget;
                        // Today's count is the number of raw camera In events, not a sum over
                        // counting records.
                        toReturn.Data = GetCameraEventRawLog(dataToObtain, null, CameraRawMetricType.In).Count;
                        break;
                    case MetricCode.FA01T: //           ForVisitor - Footfall total          - Count
                        toReturn.DailyTarget = DailyTarget;
                        // A missing key or an unconvertible value throws here and ends up in
                        // Message.
                        toReturn.Data = GetCountingData(dataToObtain).Sum(x => Convert.ToInt32(x["ValueIn"]));
                        break;
                    case MetricCode.FA01A: //           ForVisitor - Footfall total          - Weekly / Daily
                        toReturn.DailyTarget = DailyTarget;
                        toReturn.Data = GetCountingData(dataToObtain).Select(x => GetDataObject(x, dataToObtain.IDName, propertyName: "ValueIn")).ToList();
                        break;
                    case MetricCode.FA01_DT:
                        toReturn.Data = DailyTarget;
                        break;
                    case MetricCode.FA02A: //           ForVisitor - Outsider Traffic        - Weekly / Daily
                        toReturn.Data = GetCountingData(dataToObtain).Select(x => GetDataObject(x, dataToObtain.IDName, propertyName: "OutsideTraffic")).ToList();
                        break;
                    case MetricCode.FA02T: //           ForVisitor - Outsider Traffic        - Count
                        toReturn.Data = GetCountingData(dataToObtain).Sum(x => Convert.ToInt32(x["OutsideTraffic"]));
                        break;
                    case MetricCode.FA03A: //           ForVisitor - Conversion rate         - Weekly / Daily
                        toReturn.Data = GetCountingData(dataToObtain).Select(x =>
                        {
                            var total = Convert.ToInt32(x["OutsideTraffic"]) + Convert.ToInt32(x["ValueIn"]);
                            // Example: ValueIn 30 and OutsideTraffic 70 give 30 * 100f / 100 = 30.
                            // A zero total yields 0, not a division by zero.
                            var turninRate = total == 0 ? 0 : (Convert.ToInt32(x["ValueIn"])) * 100f / total;
                            return GetDataObject(x, dataToObtain.IDName, propertyName: "TurnInRate", value: turninRate);
                        }).ToList();
                        break;
                    case MetricCode.FA03T:
                        {
                            var datas = GetCountingData(dataToObtain);
                            var valueIn = datas.Sum(x => Convert.ToInt32(x["ValueIn"]));
                            var outsideTraffic = datas.Sum(x => Convert.ToInt32(x["OutsideTraffic"]));
                            // Both sums are taken across all records before dividing, so busy
                            // records weigh more than in an average of per-record rates.
                            toReturn.Data = outsideTraffic + valueIn == 0 ? 0 : valueIn * 100f / (outsideTraffic + valueIn);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // Data keeps whatever was assigned before the failure, usually nothing.
                toReturn.Message = Helper.Utility.ProcessExceptionDetails(ex);
            }
            return toReturn;
        }
    }
}
