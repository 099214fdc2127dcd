/*
 * Turns a metric code into a report value for magic-mirror events. Each code picks a set of event
 * categories, fetches the matching raw logs through GetMMEventRawLogs and then does one of three
 * things: it sums their EventCount (codes ending in T), projects each log into a data object
 * (codes ending in A), or finds the single busiest day or hour (HD, HH). The request object goes
 * straight to the fetch, and for the two peak metrics its DataInterval is overwritten first. The
 * result is wrapped in a ReturnDataVM whose Data shape depends on the code.
 */
using TormeTo.Services.MongoService;
using System;
using TormeTo.Models;
using TormeTo.ViewModel.DataManagerVM;
using TormeTo.Services.SingularService;
using TormeTo.Services.Specificservice;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.ViewModel;

namespace TormeTo.Services.SpecificService
{
    public partial class DataManagerService : IDataManagerService
    {
        #region Private Methods

        /// <summary>
        /// Data ends up as one of three things: a numeric total, a lazily evaluated sequence of
        /// data objects, or an anonymous object with dt and count. A caller has to handle each
        /// shape according to the code it asked for.
        /// </summary>
        private ReturnDataVM MagicMirrorReport(DataRetrieverTypeVM dataToObtain)
        {
            // Created before the switch so that the default branch still returns an object, just
            // with Data left unset.
            var returnData = new ReturnDataVM();
            switch (dataToObtain.MetricCodeEnum)
            {
                case MetricCode.PB01T:
                    // Sum over an empty log set yields 0, so a period with no photo events reports
                    // zero rather than failing.
                    returnData.Data = this.GetMMEventRawLogs(dataToObtain, new List<MagicMirrorCategory>() { MagicMirrorCategory.TakePhoto }).Sum(x => x.EventCount);
                    break;
                case MetricCode.PB01A:
                    // Each log is turned into a dictionary and handed to GetDataObject with the
                    // request's IDName and the two field names to read. Select is deferred, so the
                    // GetDataObject calls run only when Data is enumerated, but the log fetch
                    // itself has already happened here.
                    returnData.Data = this.GetMMEventRawLogs(dataToObtain, new List<MagicMirrorCategory>() { MagicMirrorCategory.TakePhoto }).Select(x => this.GetDataObject(x.ToDictionary(), dataToObtain.IDName, "EventCount", "CreatedDateTime"));
                    break;
                case MetricCode.PB01HD:
                    // Sets the interval on the request object before the fetch, so the fetch uses
                    // a daily interval whatever the caller asked for. The change stays on
                    // dataToObtain after this method returns.
                    dataToObtain.DataInterval = DataRetrievalInterval.Daily;
                    var rawlogDaily = this.GetMMEventRawLogs(dataToObtain, new List<MagicMirrorCategory>() { MagicMirrorCategory.TakePhoto });
                    // Takes the first log whose count equals the maximum, so ties go to the
                    // earliest in sequence order: counts 3, 7, 7 pick the first 7. On an empty set
                    // the Where lambda never runs, so Max is never called on nothing, and
                    // FirstOrDefault returns the default.
                    var highestDaily = rawlogDaily.Where(x => x.EventCount == rawlogDaily.Max(y => y.EventCount)).FirstOrDefault();
                    // With no peak found, the reply falls back to the request start and a zero
                    // count. The count is written as 0L so both branches build the same anonymous
                    // type, which the conditional operator needs.
                    returnData.Data = !highestDaily.IsNull() ? new { dt = highestDaily.CreatedDateTime, count = highestDaily.EventCount } : new { dt = dataToObtain.StartDateTime, count = 0L };
                    break;
                case MetricCode.PB01HH:
                    // Same peak search as the daily case, but with the request forced to an hourly
                    // interval.
                    dataToObtain.DataInterval = DataRetrievalInterval.Hourly;
                    var rawlogHourly = this.GetMMEventRawLogs(dataToObtain, new List<MagicMirrorCategory>() { MagicMirrorCategory.TakePhoto });
                    var highestHourly = rawlogHourly.Where(x => x.EventCount == rawlogHourly.Max(y => y.EventCount)).FirstOrDefault();
                    returnData.Data = !highestHourly.IsNull() ? new { dt = highestHourly.CreatedDateTime, count = highestHourly.EventCount } : new { dt = dataToObtain.StartDateTime, count = 0L };
                    break;
                case MetricCode.PB02T:
                    // PB02 adds up all four sharing categories together. PB03 to PB06 below each
                    // narrow this to email, Twitter, Facebook or Instagram alone, so their totals
                    // for one request add up to PB02's total.
                    returnData.Data = this.GetMMEventRawLogs(dataToObtain, new List<MagicMirrorCategory>() { MagicMirrorCategory.EmailSend, MagicMirrorCategory.TwitterSharing, MagicMirrorCategory.FacebookSharing, MagicMirrorCategory.InstagramSharing }).Sum(x => x.EventCount);
                    break;
                case MetricCode.PB02A:
                    returnData.Data = this.GetMMEventRawLogs(dataToObtain, new List<MagicMirrorCategory>() { MagicMirrorCategory.EmailSend, MagicMirrorCategory.TwitterSharing, MagicMirrorCategory.FacebookSharing, MagicMirrorCategory.InstagramSharing }).Select(x => this.GetDataObject(x.ToDictionary(), dataToObtain.IDName, "EventCount", "CreatedDateTime"));
                    break;
                case MetricCode.PB03T:
                    returnData.Data = this.GetMMEventRawLogs(dataToObtain, new List<MagicMirrorCategory>() { MagicMirrorCategory.EmailSend }).Sum(x => x.EventCount);
                    break;
                case MetricCode.PB03A:
                    returnData.Data = this.GetMMEventRawLogs(dataToObtain, new List<MagicMirrorCategory>() { MagicMirrorCategory.EmailSend }).Select(x => this.GetDataObject(x.ToDictionary(), dataToObtain.IDName, "EventCount", "CreatedDateTime"));
                    break;
                case MetricCode.PB04T:
                    returnData.Data = this.GetMMEventRawLogs(dataToObtain, new List<MagicMirrorCategory>() { MagicMirrorCategory.TwitterSharing }).Sum(x => x.EventCount);
                    break;
                case MetricCode.PB04A:
                    returnData.Data = this.GetMMEventRawLogs(dataToObtain, new List<MagicMirrorCategory>() { MagicMirrorCategory.TwitterSharing }).Select(x => this.GetDataObject(x.ToDictionary(), dataToObtain.IDName, "EventCount", "CreatedDateTime"));
                    break;
                case MetricCode.PB05T:
                    returnData.Data = this.GetMMEventRawLogs(dataToObtain, new List<MagicMirrorCategory>() { MagicMirrorCategory.FacebookSharing }).Sum(x => x.EventCount);
                    break;
                case MetricCode.PB05A:
                    returnData.Data = this.GetMMEventRawLogs(dataToObtain, new List<MagicMirrorCategory>() { MagicMirrorCategory.FacebookSharing }).Select(x => this.GetDataObject(x.ToDictionary(), dataToObtain.IDName, "EventCount", "CreatedDateTime"));
                    break;
                case MetricCode.PB06T:
                    returnData.Data = this.GetMMEventRawLogs(dataToObtain, new List<MagicMirrorCategory>() { MagicMirrorCategory.InstagramSharing }).Sum(x => x.EventCount);
                    break;
                case MetricCode.PB06A:
                    returnData.Data = this.GetMMEventRawLogs(dataToObtain, new List<MagicMirrorCategory>() { MagicMirrorCategory.InstagramSharing }).Select(x => this.GetDataObject(x.ToDictionary(), dataToObtain.IDName, "EventCount", "CreatedDateTime"));
                    break;
                case MetricCode.PF01T:
                    // PF01 combines link, category and item clicks. PF02 to PF04 split these out
                    // one category each.
                    returnData.Data = this.GetMMEventRawLogs(dataToObtain, new List<MagicMirrorCategory>() { MagicMirrorCategory.LinkClicked, MagicMirrorCategory.CategoryClicked, MagicMirrorCategory.ItemClicked }).Sum(x => x.EventCount);
                    break;
                case MetricCode.PF01A:
                    returnData.Data = this.GetMMEventRawLogs(dataToObtain, new List<MagicMirrorCategory>() { MagicMirrorCategory.LinkClicked, MagicMirrorCategory.CategoryClicked, MagicMirrorCategory.ItemClicked }).Select(x => this.GetDataObject(x.ToDictionary(), dataToObtain.IDName, "EventCount", "CreatedDateTime"));
                    break;
                case MetricCode.PF02T:
                    returnData.Data = this.GetMMEventRawLogs(dataToObtain, new List<MagicMirrorCategory>() { MagicMirrorCategory.CategoryClicked }).Sum(x => x.EventCount);
                    break;
                case MetricCode.PF02A:
                    returnData.Data = this.GetMMEventRawLogs(dataToObtain, new List<MagicMirrorCategory>() { MagicMirrorCategory.CategoryClicked }).Select(x => this.GetDataObject(x.ToDictionary(), dataToObtain.IDName, "EventCount", "CreatedDateTime"));
                    break;
                case MetricCode.PF03T:
                    returnData.Data = this.GetMMEventRawLogs(dataToObtain, new List<MagicMirrorCategory>() { MagicMirrorCategory.ItemClicked }).Sum(x => x.EventCount);
                    break;
                case MetricCode.PF03A:
                    returnData.Data = this.GetMMEventRawLogs(dataToObtain, new List<MagicMirrorCategory>() { MagicMirrorCategory.ItemClicked }).Select(x => this.GetDataObject(x.ToDictionary(), dataToObtain.IDName, "EventCount", "CreatedDateTime"));
                    break;
                case MetricCode.PF04T:
                    returnData.Data = this.GetMMEventRawLogs(dataToObtain, new List<MagicMirrorCategory>() { MagicMirrorCategory.LinkClicked }).Sum(x => x.EventCount);
                    break;
                case MetricCode.PF04A:
                    returnData.Data = this.GetMMEventRawLogs(dataToObtain, new List<MagicMirrorCategory>() { MagicMirrorCategory.LinkClicked }).Select(x => this.GetDataObject(x.ToDictionary(), dataToObtain.IDName, "EventCount", "CreatedDateTime"));
                    break;
                case MetricCode.PF05T:
                    // Search events stand on their own and are not part of the PF01 click total.
                    returnData.Data = this.GetMMEventRawLogs(dataToObtain, new List<MagicMirrorCategory>() { MagicMirrorCategory.Search }).Sum(x => x.EventCount);
                    break;
                case MetricCode.PF05A:
                    returnData.Data = this.GetMMEventRawLogs(dataToObtain, new List<MagicMirrorCategory>() { MagicMirrorCategory.Search }).Select(x => this.GetDataObject(x.ToDictionary(), dataToObtain.IDName, "EventCount", "CreatedDateTime"));
                    break;
                // Any code not listed here leaves Data unset in the returned object.
                default:
                    break;
            }
            return returnData;
        }
        #endregion
    }
}
