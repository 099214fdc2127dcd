/*
 * Provides small named functions used as LINQ selectors, keys and projections when building
 * reports. They turn hourly camera values into daily analytics rows and hourly heatmap rows, copy
 * floor records with adjusted layout paths, and pick out camera IDs, zones and ordering fields.
 * Three parallel sets of join keys and attach methods give SummaryHourlyVM rows the manual zone of
 * their camera. The tuple key methods then feed grouping: ZoneDayKey and CameraTimeKey return
 * exactly the key types that SumZoneDay and SumCameraTime accept.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using TormeTo.Models;
using TormeTo.ViewModel;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        private sealed partial class ReportLambdas
        {
            /// <summary>
            /// Builds one daily row from a group keyed by DateTime. The date and label come from
            /// the group's first element, which is always present because a GroupBy group is never
            /// empty. The label format "ddd dd/MM/yyyy" gives an abbreviated day name that depends
            /// on the current culture. ValueIn receives the total of the hourly ValueOut values.
            /// </summary>
            internal AnalyticsMet ToDailyAnalytics(IGrouping<DateTime, FFCameraHourlyValue> t) => new AnalyticsMet()
            {
                ValueDateTimeDT = t.First().ValueDateTime.Date,
                ValueDateTime = t.First().ValueDateTime.ToString("ddd dd/MM/yyyy"),
                ValueIn = t.Sum(v => v.ValueOut)
            };
            /// <summary>
            /// Each of these AnalyticsMet accessors reads a single property, so it can be passed
            /// wherever a sort key or a chart series selector is needed.
            /// </summary>
            internal DateTime AnalyticsDate(AnalyticsMet o) => o.ValueDateTimeDT;
            internal DrillDown AnalyticsDrillDown(AnalyticsMet s) => s.DrillDown;
            internal string AnalyticsDateText(AnalyticsMet s) => s.ValueDateTime;
            internal double AnalyticsValueIn(AnalyticsMet s) => Convert.ToDouble(s.ValueIn);
            internal double AnalyticsRate(AnalyticsMet s) => s.rate;
            internal double AnalyticsThird(AnalyticsMet s) => s.third;
            internal double AnalyticsTotalCrossShopperPercentage(AnalyticsMet s) => s.TotalCrossShopperPercentage;
            internal double AnalyticsNonCrossShopperPercentage(AnalyticsMet s) => s.NonCrossShopperPercentage;
            internal double AnalyticsValueOut(AnalyticsMet s) => s.ValueOut;
            internal string AnalyticsDay(AnalyticsMet s) => s.date;
            internal long BranchId(FFBranch s) => s.ID;
            internal long SiteTagBranchId(SiteTag s) => s.branchID;
            internal long SelectCameraId(FFCamera s) => s.ID;
            internal long SelectSiteCameraId(FFCamera s) => s.ID;
            /// <summary>
            /// Returns a new FFBranchFloor rather than changing the input. Replace rewrites every
            /// "./" in the path, not only a leading one: "./img/a.png" becomes "/img/a.png", and
            /// "a/./b" becomes "a//b". A null LayoutURL throws NullReferenceException.
            /// </summary>
            internal FFBranchFloor ToFloorWithRelativeLayout(FFBranchFloor s) => new FFBranchFloor()
            {
                Name = s.Name,
                SiteFloorPlanName = s.SiteFloorPlanName,
                BranchId = s.BranchId,
                Order = s.Order,
                LayoutURL = s.LayoutURL.Replace("./", "/"),
                ID = s.ID,
                Ratio = s.Ratio
            };
            internal int FloorOrder(FFBranchFloor o) => o.Order;
            /// <summary>
            /// Only null and "" count as having no zone. A whitespace-only ManualZoneID passes this
            /// filter.
            /// </summary>
            internal bool HasManualZone(FFCamera w) => !string.IsNullOrEmpty(w.ManualZoneID);
            /// <summary>
            /// Copies only ID and ManualZoneID. Every other property of the result keeps its
            /// default value, so the result is only good for ID-to-zone lookups.
            /// </summary>
            internal FFCamera ToZoneCamera(FFCamera s) => new FFCamera()
            {
                ID = s.ID,
                ManualZoneID = s.ManualZoneID
            };
            internal string CameraManualZone(FFCamera s) => s.ManualZoneID;
            internal long CameraFloorOrder(FFCamera o) => o.SiteFloorOrder;
            internal bool IsZoneRepresentative(FFCamera o) => o.IsZoneRep;
            internal long SelectHeatmapCameraId(FFCamera s) => s.ID;
            /// <summary>
            /// Splits one timestamp into three fields. The day label uses "ddd dd/MM" and the time
            /// uses 24-hour "HH:mm:ss". The full DateTime is kept so rows can still be sorted
            /// chronologically after the text fields lose the year.
            /// </summary>
            internal HeatmapDataHourly ToHeatmapHourly(FFCameraHeatValue s) => new HeatmapDataHourly()
            {
                CameraID = s.CameraId,
                date = s.ValueDateTime.ToString("ddd dd/MM"),
                ValueDateTimeDT = s.ValueDateTime,
                ValueDateTime = s.ValueDateTime.ToString("HH:mm:ss"),
                Value = s.Value
            };
            internal DateTime HeatmapDate(HeatmapDataHourly o) => o.ValueDateTimeDT;
            /// <summary>
            /// Builds a separate object holding the same five fields, so setting properties on the
            /// copy leaves the source row unchanged.
            /// </summary>
            internal HeatmapDataHourly CopyHeatmapHourly(HeatmapDataHourly s) => new HeatmapDataHourly()
            {
                CameraID = s.CameraID,
                date = s.date,
                ValueDateTimeDT = s.ValueDateTimeDT,
                ValueDateTime = s.ValueDateTime,
                Value = s.Value
            };
            internal string HeatmapValue(HeatmapDataHourly s) => s.Value;
            internal long SummaryCameraId(SummaryHourlyVM o) => o.CameraId;
            internal DateTime SummaryDateTime(SummaryHourlyVM o) => o.ValueDateTime;
            internal long SummaryCameraIdThen(SummaryHourlyVM o) => o.CameraId;
            internal DateTime SummaryDateTimeThen(SummaryHourlyVM o) => o.ValueDateTime;
            internal long SummaryJoinCameraId(SummaryHourlyVM d) => d.CameraId;
            internal long JoinCameraId(FFCamera s) => s.ID;
            /// <summary>
            /// Mutates d in place and returns that same instance. The fields that actually change
            /// are CameraId (taken from the camera), ValueDateTimeString (rebuilt as "HH:mm:ss"
            /// from ValueDateTime) and ManualZoneID (taken from the camera). When joined through
            /// SummaryJoinCameraId and JoinCameraId, CameraId already equals s.ID.
            /// </summary>
            internal SummaryHourlyVM AttachZoneByDay(SummaryHourlyVM d, FFCamera s)
            {
                d.CameraId = s.ID;
                d.HeatMapStay = d.HeatMapStay;
                d.HeatMapPassBy = d.HeatMapPassBy;
                d.HeatMapAvgDwell = d.HeatMapAvgDwell;
                d.ROIHeatMapStay = d.ROIHeatMapStay;
                d.ROIHeatMapPassBy = d.ROIHeatMapPassBy;
                d.ROIHeatMapAvgDwell = d.ROIHeatMapAvgDwell;
                d.CustomerServiceHeatMapAvgDwell = d.CustomerServiceHeatMapAvgDwell;
                d.ROICustomerServiceHeatMapAvgDwell = d.ROICustomerServiceHeatMapAvgDwell;
                d.StaffRespondTime = d.StaffRespondTime;
                d.StaffServeTime = d.StaffServeTime;
                d.ValueDateTime = d.ValueDateTime;
                d.ValueDateTimeString = d.ValueDateTime.ToString("HH:mm:ss");
                d.Day = d.Day;
                d.ManualZoneID = s.ManualZoneID;
                return d;
            }

            /// <summary>
            /// Tuple compares its items by value, so rows with the same zone and day land in one
            /// group. A null ManualZoneID forms its own key.
            /// </summary>
            internal Tuple<string, int> ZoneDayKey(SummaryHourlyVM g) => new Tuple<string, int>(g.ManualZoneID, g.Day);

            /// <summary>
            /// Sums every raw measure across the zone-day group. Each "Min" field is derived from
            /// its summed total divided by 60 and rounded to 2 places: dwell values of 90 and 45
            /// sum to 135, which gives 2.25. CameraId, ValueDateTime and Day come from the first
            /// row of the group, so they describe that row, not the whole zone.
            /// </summary>
            internal SummaryHourlyVM SumZoneDay(IGrouping<Tuple<string, int>, SummaryHourlyVM> s) => new SummaryHourlyVM()
            {
                CameraId = s.FirstOrDefault().CameraId,
                HeatMapStay = s.Sum(v => v.HeatMapStay),
                HeatMapPassBy = s.Sum(v => v.HeatMapPassBy),
                HeatMapAvgDwell = s.Sum(v => v.HeatMapAvgDwell),
                HeatMapAvgDwellMin = Math.Round(s.Sum(v => v.HeatMapAvgDwell) / 60, 2),
                ROIHeatMapStay = s.Sum(v => v.ROIHeatMapStay),
                ROIHeatMapPassBy = s.Sum(v => v.ROIHeatMapPassBy),
                ROIHeatMapAvgDwell = s.Sum(v => v.ROIHeatMapAvgDwell),
                CustomerServiceHeatMapAvgDwell = s.Sum(v => v.CustomerServiceHeatMapAvgDwell),
                ROICustomerServiceHeatMapAvgDwell = s.Sum(v => v.ROICustomerServiceHeatMapAvgDwell),
                StaffServeTime = s.Sum(v => v.StaffServeTime),
                StaffRespondTime = s.Sum(v => v.StaffRespondTime),
                CustomerServiceHeatMapAvgDwellMin = Math.Round(s.Sum(v => v.CustomerServiceHeatMapAvgDwell) / 60, 2),
                ROICustomerServiceHeatMapAvgDwellMin = Math.Round(s.Sum(v => v.ROICustomerServiceHeatMapAvgDwell) / 60, 2),
                StaffServeTimeMin = Math.Round(s.Sum(v => v.StaffServeTime) / 60, 2),
                StaffRespondTimeMin = Math.Round(s.Sum(v => v.StaffRespondTime) / 60, 2),
                ROIHeatMapAvgDwellMin = Math.Round(s.Sum(v => v.ROIHeatMapAvgDwell) / 60, 2),
                ValueDateTime = s.FirstOrDefault().ValueDateTime,
                ValueDateTimeString = s.FirstOrDefault().ValueDateTime.ToString("HH:mm:ss"),
                Day = s.FirstOrDefault().Day,
                ManualZoneID = s.FirstOrDefault().ManualZoneID
            };

            /// <summary>
            /// These selectors and join keys mirror the by-day set above and serve the per-time
            /// stage.
            /// </summary>
            internal string SummaryZone(SummaryHourlyVM o) => o.ManualZoneID;
            internal long SummaryCameraIdByTime(SummaryHourlyVM o) => o.CameraId;
            internal DateTime SummaryDateTimeByTime(SummaryHourlyVM o) => o.ValueDateTime;
            internal long SummaryJoinCameraIdByTime(SummaryHourlyVM d) => d.CameraId;
            internal long JoinCameraIdByTime(FFCamera s) => s.ID;
            /// <summary>
            /// Has the same effective changes as AttachZoneByDay: CameraId, ValueDateTimeString and
            /// ManualZoneID. The extra "Min" assignments leave those values as they were.
            /// </summary>
            internal SummaryHourlyVM AttachZoneByTime(SummaryHourlyVM d, FFCamera s)
            {
                d.CameraId = s.ID;
                d.HeatMapStay = d.HeatMapStay;
                d.HeatMapPassBy = d.HeatMapPassBy;
                d.HeatMapAvgDwell = d.HeatMapAvgDwell;
                d.ROIHeatMapStay = d.ROIHeatMapStay;
                d.ROIHeatMapPassBy = d.ROIHeatMapPassBy;
                d.ROIHeatMapAvgDwell = d.ROIHeatMapAvgDwell;
                d.CustomerServiceHeatMapAvgDwell = d.CustomerServiceHeatMapAvgDwell;
                d.ROICustomerServiceHeatMapAvgDwell = d.ROICustomerServiceHeatMapAvgDwell;
                d.StaffRespondTime = d.StaffRespondTime;
                d.StaffServeTime = d.StaffServeTime;
                d.CustomerServiceHeatMapAvgDwellMin = d.CustomerServiceHeatMapAvgDwellMin;
                d.ROICustomerServiceHeatMapAvgDwellMin = d.ROICustomerServiceHeatMapAvgDwellMin;
                d.StaffRespondTimeMin = d.StaffRespondTimeMin;
                d.StaffServeTimeMin = d.StaffServeTimeMin;
                d.ValueDateTime = d.ValueDateTime;
                d.ValueDateTimeString = d.ValueDateTime.ToString("HH:mm:ss");
                d.Day = d.Day;
                d.ManualZoneID = s.ManualZoneID;
                return d;
            }

            /// <summary>
            /// Groups rows by camera and exact timestamp. Two rows share a group only if both
            /// CameraId and the full ValueDateTime match.
            /// </summary>
            internal Tuple<long, DateTime> CameraTimeKey(SummaryHourlyVM g) => new Tuple<long, DateTime>(g.CameraId, g.ValueDateTime);

            /// <summary>
            /// Unlike SumZoneDay, four "Min" fields here (customer service, ROI customer service,
            /// staff serve and staff respond) add up the per-row "Min" values already present
            /// instead of recomputing them. Rows holding 1.5 and 2.25 therefore give 3.75, with no
            /// further rounding. HeatMapAvgDwellMin and ROIHeatMapAvgDwellMin are still recomputed
            /// from summed seconds divided by 60 and rounded to 2 places.
            /// </summary>
            internal SummaryHourlyVM SumCameraTime(IGrouping<Tuple<long, DateTime>, SummaryHourlyVM> s) => new SummaryHourlyVM()
            {
                CameraId = s.FirstOrDefault().CameraId,
                HeatMapStay = s.Sum(v => v.HeatMapStay),
                HeatMapPassBy = s.Sum(v => v.HeatMapPassBy),
                HeatMapAvgDwell = s.Sum(v => v.HeatMapAvgDwell),
                HeatMapAvgDwellMin = Math.Round(s.Sum(v => v.HeatMapAvgDwell) / 60, 2),
                ROIHeatMapStay = s.Sum(v => v.ROIHeatMapStay),
                ROIHeatMapPassBy = s.Sum(v => v.ROIHeatMapPassBy),
                ROIHeatMapAvgDwell = s.Sum(v => v.ROIHeatMapAvgDwell),
                CustomerServiceHeatMapAvgDwell = s.Sum(v => v.CustomerServiceHeatMapAvgDwell),
                ROICustomerServiceHeatMapAvgDwell = s.Sum(v => v.ROICustomerServiceHeatMapAvgDwell),
                StaffServeTime = s.Sum(v => v.StaffServeTime),
                StaffRespondTime = s.Sum(v => v.StaffRespondTime),
                CustomerServiceHeatMapAvgDwellMin = s.Sum(v => v.CustomerServiceHeatMapAvgDwellMin),
                ROICustomerServiceHeatMapAvgDwellMin = s.Sum(v => v.ROICustomerServiceHeatMapAvgDwellMin),
                StaffServeTimeMin = s.Sum(v => v.StaffServeTimeMin),
                StaffRespondTimeMin = s.Sum(v => v.StaffRespondTimeMin),
                ROIHeatMapAvgDwellMin = Math.Round(s.Sum(v => v.ROIHeatMapAvgDwell) / 60, 2),
                ValueDateTime = s.FirstOrDefault().ValueDateTime,
                ValueDateTimeString = s.FirstOrDefault().ValueDateTime.ToString("HH:mm:ss"),
                Day = s.FirstOrDefault().Day,
                ManualZoneID = s.FirstOrDefault().ManualZoneID
            };

            /// <summary>
            /// These are the selector and join key set for the zone-and-time stage, matching the
            /// other two stages.
            /// </summary>
            internal string SummaryZoneByZoneTime(SummaryHourlyVM o) => o.ManualZoneID;
            internal long SummaryCameraIdByZoneTime(SummaryHourlyVM o) => o.CameraId;
            internal DateTime SummaryDateTimeByZoneTime(SummaryHourlyVM o) => o.ValueDateTime;
            internal long SummaryJoinCameraIdByZoneTime(SummaryHourlyVM d) => d.CameraId;
            internal long JoinCameraIdByZoneTime(FFCamera s) => s.ID;
            /// <summary>
            /// Effective changes are again limited to CameraId, ValueDateTimeString and
            /// ManualZoneID. d is modified and returned as the same instance.
            /// </summary>
            internal SummaryHourlyVM AttachZoneByZoneTime(SummaryHourlyVM d, FFCamera s)
            {
                d.CameraId = s.ID;
                d.HeatMapStay = d.HeatMapStay;
                d.HeatMapPassBy = d.HeatMapPassBy;
                d.HeatMapAvgDwell = d.HeatMapAvgDwell;
                d.ROIHeatMapStay = d.ROIHeatMapStay;
                d.ROIHeatMapPassBy = d.ROIHeatMapPassBy;
                d.ROIHeatMapAvgDwell = d.ROIHeatMapAvgDwell;
                d.CustomerServiceHeatMapAvgDwell = d.CustomerServiceHeatMapAvgDwell;
                d.ROICustomerServiceHeatMapAvgDwell = d.ROICustomerServiceHeatMapAvgDwell;
                d.StaffRespondTime = d.StaffRespondTime;
                d.StaffServeTime = d.StaffServeTime;
                d.CustomerServiceHeatMapAvgDwellMin = d.CustomerServiceHeatMapAvgDwellMin;
                d.ROICustomerServiceHeatMapAvgDwellMin = d.ROICustomerServiceHeatMapAvgDwellMin;
                d.StaffRespondTimeMin = d.StaffRespondTimeMin;
                d.StaffServeTimeMin = d.StaffServeTimeMin;
                d.ValueDateTime = d.ValueDateTime;
                d.ValueDateTimeString = d.ValueDateTime.ToString("HH:mm:ss");
                d.Day = d.Day;
                d.ManualZoneID = s.ManualZoneID;
                return d;
            }

            /// <summary>
            /// Keys by zone and exact timestamp, so cameras sharing a zone fall into one group for
            /// each reading time.
            /// </summary>
            internal Tuple<string, DateTime> ZoneTimeKey(SummaryHourlyVM g) => new Tuple<string, DateTime>(g.ManualZoneID, g.ValueDateTime);
        }
    }
}
