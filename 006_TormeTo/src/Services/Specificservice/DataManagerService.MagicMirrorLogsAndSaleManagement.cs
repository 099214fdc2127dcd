/*
 * Builds dashboard data from two sources. The first is raw mirror event logs, fetched from an
 * aggregator HTTP API and counted per device per hour or per day, and optionally rolled up to
 * companies. The second is sales metrics chosen by metric code, each returned as a rounded total
 * or a per-row series against a fixed daily target. GetSalesData supplies the sales rows: it reads
 * hourly or daily data, and groups daily rows into weeks or months. Both GetMMEventRawLogs and
 * GetSalesData set dataToObtain.IDName as a side effect, and SaleManagement reads that value after
 * GetSalesData has run.
 */
using TormeTo.Services.MongoService;
using TormeTo.Helper;
using TormeTo.ViewModel;
using TormeTo.ViewModel.DataManagerVM;
using TormeTo.Services.Specificservice;
using TormeTo.Enums;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Web.Http.Results;

namespace TormeTo.Services.SpecificService
{
    public partial class DataManagerService : IDataManagerService
    {
        /// <summary>
        /// Returns one row per device, or per company, for each hour or day bucket, with the number
        /// of events in it.
        /// </summary>
        private List<MMAggregatedVM> GetMMEventRawLogs(DataRetrieverTypeVM dataToObtain, List<MagicMirrorCategory> categories)
        {
            var aggregatorAddress = systemSettingsService.GetDataManagerAddress();
            List<string> stringCategories = new List<string>();
            // Categories are sent to the API by their enum names, joined into one query value.
            categories.ForEach(x => stringCategories.Add(x.ToString()));
            // The query carries the request's device ids lower-cased, and the start and end times
            // formatted with ToDefaultString.
            var rawEvents = Utility.GetModelFromAPICall<List<MagicMirrorEventLog>>(
               $"{aggregatorAddress}/action/GetPBEventRaw?deviceIds={dataToObtain.IDs.GetJoinString().ToLower()}&category={stringCategories.GetJoinString()}" +
               $"&startDate={dataToObtain.StartDateTime.ToDefaultString()}&endDate={dataToObtain.EndDateTime.ToDefaultString()}"
               , true);

            List<MMAggregatedVM> returnList = new List<MMAggregatedVM>();
            // Hourly cuts CreatedDataTime down to the hour and Daily cuts it to midnight. So two
            // events on one device at 09:05 and 09:50 fall into one hourly row with EventCount 2.
            // Any other interval leaves the list empty.
            switch (dataToObtain.DataInterval)
            {
                case DataRetrievalInterval.Hourly:
                    returnList = rawEvents.GroupBy(x => new { x.DeviceId, Datetime = new DateTime(x.CreatedDataTime.Year, x.CreatedDataTime.Month, x.CreatedDataTime.Day, x.CreatedDataTime.Hour, 0, 0) }, x => x)
                    .Select(x => new MMAggregatedVM()
                    {
                        Id = x.Key.DeviceId.ToString(),
                        CreatedDateTime = x.Key.Datetime,
                        EventCount = x.Count()
                    }
                    ).ToList();
                    break;
                case DataRetrievalInterval.Daily:
                    returnList = rawEvents.GroupBy(x => new { x.DeviceId, Datetime = new DateTime(x.CreatedDataTime.Year, x.CreatedDataTime.Month, x.CreatedDataTime.Day) }, x => x)
                    .Select(x => new MMAggregatedVM()
                    {
                        Id = x.Key.DeviceId.ToString(),
                        CreatedDateTime = x.Key.Datetime,
                        EventCount = x.Count()
                    }
                    ).ToList();
                    break;
            }

            // At company level the device rows are grouped again and their counts summed. For
            // example, two devices of one company with 3 and 4 events in the same bucket give one
            // row with 7.
            switch (dataToObtain.DataLevel)
            {
                case DataRetrievalLevel.Company:
                    // The mapping is keyed by MirrorId, and ToDictionary throws if one mirror
                    // appears in two links.
                    var device_companyMapping = magicMirrorCompanyLinkService.GetMagicMirrorCompanyLinks(w => dataToObtain.IDs.Contains(w.MirrorId)).ToDictionary(x => x.MirrorId, x => x.CompanyId.ToString());
                    // The lookup key is the device id upper-cased, and a device with no company
                    // link throws KeyNotFoundException.
                    returnList = returnList.GroupBy(x => new { CompanyID = device_companyMapping[x.Id.ToString().ToUpper()], x.CreatedDateTime }, x => x)
                        .Select(x => new MMAggregatedVM
                        {
                            Id = x.Key.CompanyID,
                            CreatedDateTime = x.Key.CreatedDateTime,
                            EventCount = x.Sum(y => y.EventCount)
                        }
                        ).ToList();
                    break;
                default:
                    break;
            }

            // Callers read IDName to learn which property holds each row's key, which here is Id.
            dataToObtain.IDName = "Id";
            return returnList;
        }

        /// <summary>
        /// Each metric code sets a daily target and fills Data. Codes ending in T get a single
        /// total, and codes ending in A get a per-row series. A code that is not listed returns the
        /// object with Data left unset.
        /// </summary>
        private ReturnDataVM SaleManagement(DataRetrieverTypeVM dataToObtain)
        {
            ReturnDataVM returnData = new ReturnDataVM();
            int dailyTransactionTarget = 1000;
            int dailyRevenueTarget = 500000;
            int conversionEngagementRate = 30;
            int conversionCaptureRate = 30;
            List<SaleDataVM> saleData = new List<SaleDataVM>();
            List<HeatmapValue> heatmapData = new List<HeatmapValue>();
            switch (dataToObtain.MetricCodeEnum)
            {
                case MetricCode.SM01T:
                    returnData.DailyTarget = dailyTransactionTarget;
                    // Transaction counts are summed over all rows, then rounded to an int.
                    returnData.Data = (int)Math.Round((double)GetSalesData(dataToObtain).Sum(s => s.TransactionCount));
                    break;
                case MetricCode.SM01A:
                    returnData.DailyTarget = dailyTransactionTarget;
                    // Select runs lazily, and GetSalesData has already set IDName to ID before the
                    // lambda reads it when the series is enumerated.
                    returnData.Data = GetSalesData(dataToObtain).Select(s => GetDataObject(s.ToDictionary(), dataToObtain.IDName, "TransactionCount", "TransactionDate", null));
                    break;
                case MetricCode.SM02T:
                    returnData.DailyTarget = dailyRevenueTarget;
                    returnData.Data = (int)Math.Round((double)GetSalesData(dataToObtain).Sum(s => s.SalesAmount));
                    break;
                case MetricCode.SM02A:
                    returnData.DailyTarget = dailyRevenueTarget;
                    returnData.Data = GetSalesData(dataToObtain).Select(s => GetDataObject(s.ToDictionary(), dataToObtain.IDName, "SalesAmount", "TransactionDate", null));
                    break;
                case MetricCode.SM03T:
                    returnData.DailyTarget = conversionEngagementRate;
                    saleData = GetSalesData(dataToObtain);
                    // Total transactions divided by total ValueIn, as a percentage with two
                    // decimals. For example, 120 over 400 gives 30.00. Because the division is
                    // done in double, a zero ValueIn total gives infinity or NaN rather than an
                    // exception.
                    returnData.Data = Math.Round((double)saleData.Sum(s => s.TransactionCount) / saleData.Sum(s => s.ValueIn) * 100, 2);
                    break;
                case MetricCode.SM03A:
                    returnData.DailyTarget = conversionEngagementRate;
                    // Like the SM03T total, this per-row value is a percentage, so 50 over 200
                    // gives 25.00.
                    returnData.Data = GetSalesData(dataToObtain).Select(s => Math.Round((double)s.TransactionCount / s.ValueIn * 100, 2));
                    break;
                case MetricCode.SM04T:
                    returnData.DailyTarget = conversionCaptureRate;
                    saleData = GetSalesData(dataToObtain);
                    heatmapData = GetHeatMapData(dataToObtain);
                    // Capture rate is total transactions over total HeatMapStay. For example, 45
                    // over 150 gives 30.00.
                    returnData.Data = Math.Round((double)saleData.Sum(s => s.TransactionCount) / (double)heatmapData.Sum(s => s.HeatMapStay) * 100, 2);
                    break;

                case MetricCode.SM04A:
                    returnData.DailyTarget = conversionCaptureRate;
                    heatmapData = GetHeatMapData(dataToObtain);

                    // Each sales row is paired with the first heatmap value that has the same ID
                    // and exactly the same date and time. A row with no such match reports 0.
                    returnData.Data = GetSalesData(dataToObtain).Select(s =>
                    {
                        double Percentage = 0.0;
                        var HeatmapData = heatmapData.Where(w => w.ValueDateTime == s.TransactionDate && w.ID == s.ID).FirstOrDefault();
                        if (!HeatmapData.IsNull())
                        {
                            Percentage = Math.Round((double)s.TransactionCount / (double)HeatmapData.HeatMapStay * 100, 2);
                        }

                        return GetDataObject(s.ToDictionary(), dataToObtain.IDName, "EngagementPercentage", "TransactionDate", Percentage);
                    });

                    break;
            }

            return returnData;
        }

        /// <summary>
        /// Returns sales rows at the requested interval. Weekly and monthly rows are built from
        /// daily rows, summing TransactionCount, SalesAmount and ValueIn for each ID. Any other
        /// interval returns an empty list.
        /// </summary>
        private List<SaleDataVM> GetSalesData(DataRetrieverTypeVM dataToObtain)
        {
            List<SaleDataVM> returnList = new List<SaleDataVM>();
            switch (dataToObtain.DataInterval)
            {
                case DataRetrievalInterval.Hourly:
                    returnList = GetHourlySalesData(dataToObtain);
                    break;
                case DataRetrievalInterval.Daily:
                    returnList = GetDailySalesData(dataToObtain);
                    break;
                case DataRetrievalInterval.Weekly:
                    // Because Year is part of the key, days in different calendar years never
                    // share a group, even when they fall in the same week.
                    returnList = GetDailySalesData(dataToObtain).GroupBy(g => new { g.ID, WeekOfYear = g.TransactionDate.GetWeekOfYear(), g.TransactionDate.Year }, g => g)
                        .Select(s => new SaleDataVM
                        {
                            ID = s.Key.ID,
                            TransactionCount = s.Sum(x => x.TransactionCount),
                            SalesAmount = s.Sum(x => x.SalesAmount),
                            TransactionDate = s.Min(x => x.TransactionDate).GetFirstDayOfWeekDate(DayOfWeek.Monday),
                            ValueIn = s.Sum(x => x.ValueIn)
                        }).ToList();
                    break;
                case DataRetrievalInterval.Monthly:
                    returnList = GetDailySalesData(dataToObtain).GroupBy(g => new { g.ID, TransactionMonth = g.TransactionDate.Month, TransactionYear = g.TransactionDate.Year }, g => g)
                        .Select(s => new SaleDataVM
                        {
                            ID = s.Key.ID,
                            TransactionCount = s.Sum(x => x.TransactionCount),
                            SalesAmount = s.Sum(x => x.SalesAmount),
                            TransactionDate = new DateTime(s.Key.TransactionYear, s.Key.TransactionMonth, 1),
                            ValueIn = s.Sum(x => x.ValueIn)
                        }).ToList();
                    break;
            }
            // IDName is set after the list is built, so any caller that reads it after this call
            // sees ID.
            dataToObtain.IDName = "ID";
            return returnList;
        }
    }
}
