/*
 * Serves counter health-check rows to an issue tracker, a verification tracker, ad-hoc column
 * filters, bulk writes and several verification statistics. GetIssueTrackerList turns a string of
 * numeric filter codes and a parameter object into LinqKit predicates. It runs the combined
 * predicate in memory over a caller-supplied list and reduces the matches to server/branch or
 * server/serial keys. FilterAndOrderIssueTrackerList joins those keys back to the list, maps and
 * sorts view models, and the caller then pages them. GetVerificationTrackerList and
 * DynamicQueryBuilder send their predicates to the database through AsExpandable, while the
 * statistics methods open their own TormeToContext per call, join counter rows to camera rows on
 * Serial and finish the projection in memory.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Reflection;
using System.Data.Entity;
using System.Data.Entity.SqlServer;
using TormeTo.Infrastructure;
using LinqKit;
using LinqKit.Core;
using System.Linq.Expressions;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using TormeTo.Databases;
using System.Data.SqlClient;
using Z.EntityFramework.Extensions;

namespace TormeTo.Repositories
{
    /// <summary>
    /// Inherits RepositoryBase over CounterHealthCheck; the dbset and DataContext members used
    /// below are not declared here and come from that base. The class declares no fields of its
    /// own, so every call builds its predicates afresh and nothing carries over between calls.
    /// </summary>
    public class CounterHealthCheckRepository : TormeTo.Infrastructure.RepositoryBase<CounterHealthCheck>, ICounterHealthCheckRepository
    {
        /// <summary>
        /// Hands the factory straight to the base, which supplies the context behind dbset and
        /// DataContext; nothing else is set up here.
        /// </summary>
        public CounterHealthCheckRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {

        }
        /// <summary>
        /// The predicate is an Expression so Entity Framework can translate it to SQL; a lambda
        /// that uses methods the provider cannot translate fails when ToList runs, not when it is
        /// passed in.
        /// </summary>
        public List<CounterHealthCheckViewModel> GetCounterHealthCheckList(Expression<Func<CounterHealthCheck, bool>> where)
        {

            // Runs the filter against dbset and maps the entities with AutoMapper, which needs a
            // configured map for this pair.
            var dbCounterHealthCheck = dbset.Where(where).ToList();
            // An empty match list maps to an empty view-model list, not null.
            var CounterHealthCheck = AutoMapper.Mapper.Map<List<CounterHealthCheckViewModel>>(dbCounterHealthCheck);

            return CounterHealthCheck;
        }

        /// <summary>
        /// filter is a string of codes tested with Contains, and IssueTrackerParam carries the
        /// thresholds and lists those codes read, so it must be set whenever a code that reads it
        /// is present. AllCounterHealthCheckList is the in-memory source; the where expression is
        /// only used on the unfiltered or search path. TotalCounterCount and TotalPageNumberCount
        /// are written through ref before the page is cut, so they describe the whole result, and
        /// itemPerPage -1 returns every row.
        /// </summary>
        public List<FFCameraViewModel> GetIssueTrackerList(Expression<Func<CounterHealthCheck, bool>> where, ref int TotalCounterCount,
            ref int TotalPageNumberCount, string filter = "", int skipItem = 0, int itemPerPage = -1,
            int sort = 0, IEnumerable<CounterHealthCheck> AllCounterHealthCheckList = null, bool hasSearchTerm = false, GetCounterHealthCheckListParamObject IssueTrackerParam = null)
        {
            // Each of these starts as an empty LinqKit starter; the first And or Or on one adopts
            // the given expression as its body, so a clause only has content when its code
            // switched it on.
            var generalFilterExpression = PredicateBuilder.New<CounterHealthCheck>();
            var feedbackFilterClause = PredicateBuilder.New<CounterHealthCheck>();
            var followUpStatusFilterClause = PredicateBuilder.New<CounterHealthCheck>();
            var SerialNumberFilter = PredicateBuilder.New<CounterHealthCheck>();
            var RMAOpenFilter = PredicateBuilder.New<CounterHealthCheck>();
            var FeedbackRMAStageFilter = PredicateBuilder.New<CounterHealthCheck>();
            var CustomerAndTORTELIOFeedbackFilter = PredicateBuilder.New<CounterHealthCheck>();
            var combinedFilterCondition = PredicateBuilder.New<CounterHealthCheck>();

            // Online means a heartbeat within OnlineCounterStatusTimeFrame days of now in UTC;
            // with 1 the cut-off is 24 hours ago. The same LastOnlineTimeFrame is passed on later,
            // so the derived view-model fields use the same instant as the filters.
            var OnlineCounterStatusTimeFrame = 1;
            DateTime LastOnlineTimeFrame = DateTime.UtcNow.AddDays(OnlineCounterStatusTimeFrame * -1);
            // Key list produced by the filter step; each entry gets ServerGUID plus either
            // BranchID or Serial, depending on the path chosen further down.
            List<ServerCompanySiteCounterGroup> TmpFilterBranchIDList = new List<ServerCompanySiteCounterGroup>();
            List<FFCameraViewModel> returnedIssueTrackerList = new List<FFCameraViewModel>();

            //FFCounter filters
            var FilterTORTELIOPersonalStatus = PredicateBuilder.New<CounterHealthCheck>();
            // Codes are found with string Contains, so a filter of "10" or "11" also switches on
            // code 1 here. Code 1 selects counters whose last heartbeat is older than the cut-off.
            if (filter.Contains("1"))
            {
                FilterTORTELIOPersonalStatus = FilterTORTELIOPersonalStatus.And(w => w.LastHeartBeatDateTime < LastOnlineTimeFrame);
            }
            // Code 9 picks online counters with ProactiveSupportLine 0. It is used on its own only
            // on the general path, and is folded into the code 2 clause when both are present.
            if (filter.Contains("9"))
            {
                SerialNumberFilter = SerialNumberFilter.And(w => w.ProactiveSupportLine == 0 && w.LastHeartBeatDateTime >= LastOnlineTimeFrame);
            }
            // Code 2 selects online counters that have a customer category and meet one of three
            // tests: a customer comment newer than the FFC comment without the upper-case
            // close-case marker, an FFC category carrying the investigating marker, or no FFC
            // category and no close-case marker in any letter case. Example: customer category
            // set, FFC timestamp earlier than customer timestamp, no close case, heartbeat an hour
            // ago: the row matches. The same three-way test sets the "new" follow-up status in
            // FilterAndOrderIssueTrackerList, so both places must change together.
            if (filter.Contains("2"))
            {
                followUpStatusFilterClause = followUpStatusFilterClause.And
                    (w => w.LastHeartBeatDateTime >= LastOnlineTimeFrame &&
                    ((w.FFCDataIssueCommentTimestamp < w.CustomerDataIssueCommentTimestamp && !String.IsNullOrEmpty(w.CustomerDataIssueCategory) && !(w.CustomerDataIssueCategory ?? "").Contains("CLOSE CASE")) ||
                    (!String.IsNullOrEmpty(w.CustomerDataIssueCategory) && (w.FFCDataIssueCategory ?? "").Contains("TORTELIO INVESTIGATING")) ||
                    (!String.IsNullOrEmpty(w.CustomerDataIssueCategory) && !(w.CustomerDataIssueCategory ?? "").ToLower().Contains("close case") && String.IsNullOrEmpty(w.FFCDataIssueCategory))));
                // With 9 present as well, "2,9" keeps only follow-up rows that also have
                // ProactiveSupportLine 0.
                if (filter.Contains("9"))
                {
                    followUpStatusFilterClause = followUpStatusFilterClause.And(SerialNumberFilter);
                }
            }
            // Code 3 mirrors code 2 from the FFC side: an FFC category whose comment is newer than
            // the customer's, excluding the investigating marker and customer close cases, or an
            // FFC category with no customer category at all. Unlike codes 1, 2 and 9 it applies no
            // online test.
            if (filter.Contains("3"))
            {
                feedbackFilterClause = feedbackFilterClause.And(w => (!String.IsNullOrEmpty(w.FFCDataIssueCategory) && w.FFCDataIssueCommentTimestamp > w.CustomerDataIssueCommentTimestamp
                && !(w.FFCDataIssueCategory ?? "").Contains("TORTELIO INVESTIGATING") && !(w.CustomerDataIssueCategory ?? "").Contains("CLOSE CASE")) ||
                (!String.IsNullOrEmpty(w.FFCDataIssueCategory) && String.IsNullOrEmpty(w.CustomerDataIssueCategory) && w.FFCDataIssueCommentTimestamp > w.CustomerDataIssueCommentTimestamp));
            }

            // Code 10 needs a non-zero RMAStage with a non-empty external remark; code 11 below
            // only checks the RMAOpen flag. These two clauses are used further down only when
            // filter is exactly "10", "11" or "10,11".
            if (filter.Contains("10"))
            {
                RMAOpenFilter = RMAOpenFilter.And(w => w.RMAStage != 0 && !String.IsNullOrEmpty(w.RMAExternalRemark));
            }
            if (filter.Contains("11"))
            {
                FeedbackRMAStageFilter = FeedbackRMAStageFilter.And(w => w.RMAOpen);
            }

            // Code 4 matches the stored customer and FFC categories against the lists in
            // IssueTrackerParam.CustomerAndFFCFeedback, which must therefore be set whenever 4 is
            // present. A null category is compared as an empty string, so an empty entry in a list
            // matches rows with no category.
            if (filter.Contains("4"))
            {
                // With both lists given, a row must match one entry from each; with only one list,
                // only that side is tested. If both lists are empty none of the branches runs and
                // the starter reaches combinedFilterCondition unstarted.
                if (!Utility.IsArrayNullOrEmpty(IssueTrackerParam.CustomerAndFFCFeedback.Customer) && !Utility.IsArrayNullOrEmpty(IssueTrackerParam.CustomerAndFFCFeedback.FFC))
                {
                    CustomerAndTORTELIOFeedbackFilter = CustomerAndTORTELIOFeedbackFilter.And(w => IssueTrackerParam.CustomerAndFFCFeedback.Customer.Any(cFeedback => cFeedback == (w.CustomerDataIssueCategory ?? "")) &&
                    IssueTrackerParam.CustomerAndFFCFeedback.FFC.Any(fFeedback => fFeedback == (w.FFCDataIssueCategory ?? "")));
                }
                else if (!Utility.IsArrayNullOrEmpty(IssueTrackerParam.CustomerAndFFCFeedback.Customer) && Utility.IsArrayNullOrEmpty(IssueTrackerParam.CustomerAndFFCFeedback.FFC))
                {
                    CustomerAndTORTELIOFeedbackFilter = CustomerAndTORTELIOFeedbackFilter.And(w => IssueTrackerParam.CustomerAndFFCFeedback.Customer.Any(cFeedback => cFeedback == (w.CustomerDataIssueCategory ?? "")));
                }
                else if (Utility.IsArrayNullOrEmpty(IssueTrackerParam.CustomerAndFFCFeedback.Customer) && !Utility.IsArrayNullOrEmpty(IssueTrackerParam.CustomerAndFFCFeedback.FFC))
                {
                    CustomerAndTORTELIOFeedbackFilter = CustomerAndTORTELIOFeedbackFilter.And(w => IssueTrackerParam.CustomerAndFFCFeedback.FFC.Any(fFeedback => fFeedback == (w.FFCDataIssueCategory ?? "")));
                }
                // combinedFilterCondition gathers the clauses of codes 4, 5, 6, 7, 8 and follow-up
                // mode with And, so all enabled ones must hold together.
                combinedFilterCondition = combinedFilterCondition.And(CustomerAndTORTELIOFeedbackFilter);
            }



            //filter by categories
            var NewRecentHealthCheckReleaseDateTime = new DateTime(2018, 7, 8, 0, 0, 0);
            var GeneralCategoriesFilter = PredicateBuilder.New<CounterHealthCheck>();
            var bigInOutProactiveSupport = PredicateBuilder.New<CounterHealthCheck>();
            var missingInOutProactiveSupport = PredicateBuilder.New<CounterHealthCheck>();
            var generalProactiveSupport = PredicateBuilder.New<CounterHealthCheck>();

            // Code 5 reads IssueTrackerParam.SupportLines as comma-separated integers; int.Parse
            // throws on an empty or non-numeric entry such as "1,,3", and numbers other than 1, 2
            // and 3 are passed over by the switch.
            if (filter.Contains("5"))
            {
                var supportLines = IssueTrackerParam.SupportLines.Split(',').Select(int.Parse).ToList();

                foreach (var n in supportLines)
                {
                    switch (n)
                    {
                        case 1: //Socialite
                            bigInOutProactiveSupport = bigInOutProactiveSupport.And(w =>
                            ((w.ProactiveSupportLine == 1) ||
                            (((w.UsageType ?? "").Contains("|door|") || (w.UsageType ?? "").Contains("|corridor|")) && w.MissingHourlyDataCount > IssueTrackerParam.MissingCounterHourlyDataThreshold) ||
                            (w.LastHeartBeatDateTime >= LastOnlineTimeFrame && !(w.ProactiveSupportReason ?? "").Contains("FALSE ALARM")
                            && !(w.ProactiveSupportReason ?? "").Contains("CANNOT ACHIEVE") && (w.UsageType ?? "").Contains("|door|")
                            && !(w.UsageType ?? "").Contains("|isSwingDoor|") && !(w.UsageType ?? "").Contains("|areaCounting|") && (w.CounterValueIn >= IssueTrackerParam.DataDiscrepancyMinimumCountThreshold ||
                            w.CounterValueOut >= IssueTrackerParam.DataDiscrepancyMinimumCountThreshold) && w.CounterBigInOutDiscrepancyCount > IssueTrackerParam.SiteDataDiscrepancyPercentageThreshold) ||
                            (w.LastHeartBeatDateTime >= LastOnlineTimeFrame && !(w.ProactiveSupportReason ?? "").Contains("FALSE ALARM")
                            && !(w.ProactiveSupportReason ?? "").Contains("CANNOT ACHIEVE") && (w.UsageType ?? "").Contains("|door|")
                            && !(w.UsageType ?? "").Contains("|isSwingDoor|") && !(w.UsageType ?? "").Contains("|areaCounting|") && (w.CounterValueIn >= IssueTrackerParam.DataDiscrepancyMinimumCountThreshold ||
                            w.CounterValueOut >= IssueTrackerParam.DataDiscrepancyMinimumCountThreshold) && w.CounterBigInOutDiscrepancyCount > IssueTrackerParam.SiteDataDiscrepancyPercentageThreshold) ||
                            (w.SalesConversion < IssueTrackerParam.SalesConversionThresholdMin && w.SalesConversion != 0) || (w.SalesConversion > IssueTrackerParam.SalesConversionThresholdMax)) // means no sales conversion recorded
                            && (w.ProactiveSupportLine != 2 && w.ProactiveSupportLine != 3));

                            break;

                        case 2: //HeatTeam
                            missingInOutProactiveSupport = missingInOutProactiveSupport.And(w =>
                            ((w.ProactiveSupportLine == 2) || w.MissingHourlyDataCount > IssueTrackerParam.MissingCounterHourlyDataThreshold) &&
                            w.ProactiveSupportLine != 1 && w.ProactiveSupportLine != 3);

                            break;
                        case 3:// IoT
                            generalProactiveSupport = generalProactiveSupport.And(w =>
                            ((w.ProactiveSupportLine == 3) || ((w.CounterStorageSize != 0 && w.CounterMemorySize != 0 && w.LastHeartBeatDateTime > NewRecentHealthCheckReleaseDateTime) && (w.CounterStorageSize / 1000000 < IssueTrackerParam.LowCounterStorageThreshold)) ||
                            ((w.CounterStorageSize != 0 && w.CounterMemorySize != 0 && w.LastHeartBeatDateTime > NewRecentHealthCheckReleaseDateTime) && w.CounterMemorySize * 0.000128 < IssueTrackerParam.LowCounterMemorySizeThreshold) ||
                            (w.CameraNotDetected || w.RaspicamNotRunning || w.RebootCount > IssueTrackerParam.FrequentRebootCountThreshold || w.Temperature > IssueTrackerParam.HighTemperatureThreshold)  ||
                            ((w.UsageType ?? "").Contains("|door|") || (w.UsageType ?? "").Contains("|corridor|") || (w.UsageType ?? "").Contains("|zone|") || (w.UsageType ?? "").Contains("|heatmap|") || (w.UsageType ?? "").Contains("|queue|")) && w.MissingWiFiHourlyDataCount > IssueTrackerParam.MissingCounterWiFiHourlyDataThreshold)  &&
                                w.ProactiveSupportLine != 1 && w.ProactiveSupportLine != 2);

                            break;
                    }
                }
                // The ORed line rules become one clause that is ANDed into
                // combinedFilterCondition, so code 5 narrows the other enabled codes instead of
                // widening them.
                GeneralCategoriesFilter = GeneralCategoriesFilter.Or(bigInOutProactiveSupport).Or(missingInOutProactiveSupport).Or(generalProactiveSupport);

                combinedFilterCondition = combinedFilterCondition.And(GeneralCategoriesFilter);
            }

            //personal filters

            var personalFilter = PredicateBuilder.New<CounterHealthCheck>();
            // Code 8 keeps rows whose ProactiveSupportPersonName equals
            // IssueTrackerParam.SupportPerson exactly; the expression is later compiled and run in
            // memory, so the comparison is case-sensitive. With code 7 as well, the row must also
            // carry a non-empty ProactiveSupportReason.
            if (filter.Contains("8"))
            {
                if (filter.Contains("7"))
                {
                    personalFilter = personalFilter.And(w => w.ProactiveSupportPersonName == IssueTrackerParam.SupportPerson
                    && !string.IsNullOrEmpty(w.ProactiveSupportReason));
                }
                else
                {
                    personalFilter = personalFilter.And(w => w.ProactiveSupportPersonName == IssueTrackerParam.SupportPerson);
                }
                combinedFilterCondition = combinedFilterCondition.And(personalFilter);
            }

            //System detection filters
            var LowStorageCondition = PredicateBuilder.New<CounterHealthCheck>();
            var LowMemoryCondition = PredicateBuilder.New<CounterHealthCheck>();
            var CameraNotDetectedCondition = PredicateBuilder.New<CounterHealthCheck>();
            var RaspicamNotRunningCondition = PredicateBuilder.New<CounterHealthCheck>();
            var FrequentRebootCondition = PredicateBuilder.New<CounterHealthCheck>();
            var HighTemperatureCondition = PredicateBuilder.New<CounterHealthCheck>();
            var BigInOutDiscrepancyCondition = PredicateBuilder.New<CounterHealthCheck>();
            var MissingCounterDataCondition = PredicateBuilder.New<CounterHealthCheck>();
            var MissingCounterWiFiDataCondition = PredicateBuilder.New<CounterHealthCheck>();
            var FloorSpaceDetectionCondition = PredicateBuilder.New<CounterHealthCheck>();
            var HumanDetectionCondition = PredicateBuilder.New<CounterHealthCheck>();
            var ObjectDetectionCondition = PredicateBuilder.New<CounterHealthCheck>();
            var SiteDataDiscrepancyCondition = PredicateBuilder.New<CounterHealthCheck>();
            var SalesConversionDetectionCondition = PredicateBuilder.New<CounterHealthCheck>();
            var combinedSystemDetectionFilterClause = PredicateBuilder.New<CounterHealthCheck>();

            // Code 6 reads IssueTrackerParam.SystemDetection as comma-separated detection numbers
            // 1 to 14, parsed with the same int.Parse rules as code 5. Each selected detection
            // fills its own starter and all are ORed at the end, so a row needs to show only one
            // of the selected problems.
            if (filter.Contains("6"))
            {
                var SystemDetection = IssueTrackerParam.SystemDetection.Split(',').Select(int.Parse).ToList();

                foreach (var n in SystemDetection)
                {
                    switch (n)
                    {
                        case 1:
                            // Only rows with both sizes non-zero and a heartbeat after the fixed
                            // release date are considered, so rows that never reported sizes are
                            // not flagged. Example: storage 3000000000 becomes 3000 before the
                            // comparison with LowCounterStorageThreshold.
                            LowStorageCondition = LowStorageCondition.And(w => w.CounterStorageSize != 0 && w.CounterMemorySize != 0 &&
                            w.LastHeartBeatDateTime > NewRecentHealthCheckReleaseDateTime && w.CounterStorageSize / 1000000 < IssueTrackerParam.LowCounterStorageThreshold);
                            break;
                        case 2:
                            LowMemoryCondition = LowMemoryCondition.And(w => w.CounterStorageSize != 0 && w.CounterMemorySize != 0 &&
                            w.LastHeartBeatDateTime > NewRecentHealthCheckReleaseDateTime && w.CounterMemorySize * 0.000128 < IssueTrackerParam.LowCounterMemorySizeThreshold);
                            break;
                        case 3:
                            CameraNotDetectedCondition = CameraNotDetectedCondition.And(w => w.CameraNotDetected);
                            break;
                        case 4:
                            RaspicamNotRunningCondition = RaspicamNotRunningCondition.And(w => w.RaspicamNotRunning);
                            break;
                        case 5:
                            FrequentRebootCondition = FrequentRebootCondition.And(w => w.RebootCount > IssueTrackerParam.FrequentRebootCountThreshold);
                            break;
                        case 6:
                            HighTemperatureCondition = HighTemperatureCondition.And(w => w.Temperature > IssueTrackerParam.HighTemperatureThreshold);
                            break;
                        case 7:
                            // Usage types are pipe-delimited tokens, so "|door|" does not match
                            // inside "|isSwingDoor|", and a null UsageType becomes empty and
                            // matches nothing.
                            MissingCounterDataCondition = MissingCounterDataCondition.And(w => (((w.UsageType ?? "").Contains("|door|") || (w.UsageType ?? "").Contains("|corridor|")) && w.MissingHourlyDataCount > IssueTrackerParam.MissingCounterHourlyDataThreshold));
                            break;
                        case 8:
                            MissingCounterWiFiDataCondition = MissingCounterWiFiDataCondition.And(w => ((w.UsageType ?? "").Contains("|door|") || (w.UsageType ?? "").Contains("|corridor|") || (w.UsageType ?? "").Contains("|zone|") || (w.UsageType ?? "").Contains("|heatmap|") || (w.UsageType ?? "").Contains("|queue|")) && w.MissingWiFiHourlyDataCount > IssueTrackerParam.MissingCounterWiFiHourlyDataThreshold);
                            break;
                        case 9: //floor space
                            FloorSpaceDetectionCondition = FloorSpaceDetectionCondition.And(w => w.floorSpaceCount > IssueTrackerParam.FloorSpaceDetectionThreshold);
                            break;
                        case 10:
                            HumanDetectionCondition = HumanDetectionCondition.And(w => w.humanDetectCount > IssueTrackerParam.HumanDetectionThreshold);
                            break;
                        case 11:
                            ObjectDetectionCondition = ObjectDetectionCondition.And(w => w.objectCount > IssueTrackerParam.ObjectDetectionThreshold);
                            break;
                        case 12:
                            BigInOutDiscrepancyCondition = BigInOutDiscrepancyCondition.And(w => w.LastHeartBeatDateTime >= LastOnlineTimeFrame && !(w.ProactiveSupportReason ?? "").Contains("FALSE ALARM")
                            && !(w.ProactiveSupportReason ?? "").Contains("CANNOT ACHIEVE") && (w.UsageType ?? "").Contains("|door|")
                            && !(w.UsageType ?? "").Contains("|isSwingDoor|") && !(w.UsageType ?? "").Contains("|areaCounting|") && (w.CounterValueIn >= IssueTrackerParam.DataDiscrepancyMinimumCountThreshold ||
                            w.CounterValueOut >= IssueTrackerParam.DataDiscrepancyMinimumCountThreshold) && w.CounterBigInOutDiscrepancyCount > IssueTrackerParam.SiteDataDiscrepancyPercentageThreshold);
                            break;
                        case 13:
                            // Site discrepancy reads ValueIn, ValueOut and
                            // BigInOutDiscrepancyCount instead of the counter fields, and unlike
                            // detection 12 ignores the support reason.
                            SiteDataDiscrepancyCondition = SiteDataDiscrepancyCondition.And(w => w.LastHeartBeatDateTime >= LastOnlineTimeFrame && (w.UsageType ?? "").Contains("|door|")
                            && !(w.UsageType ?? "").Contains("|isSwingDoor|") && !(w.UsageType ?? "").Contains("|areaCounting|") && (w.ValueIn >= IssueTrackerParam.DataDiscrepancyMinimumCountThreshold ||
                            w.ValueOut >= IssueTrackerParam.DataDiscrepancyMinimumCountThreshold) && w.BigInOutDiscrepancyCount > IssueTrackerParam.SiteDataDiscrepancyPercentageThreshold);
                            break;
                        case 14:
                            // With min 5 and max 60, a conversion of 0 is not flagged, 3 is, and
                            // 70 is.
                            SalesConversionDetectionCondition = SalesConversionDetectionCondition.And(w => ((w.SalesConversion < IssueTrackerParam.SalesConversionThresholdMin && w.SalesConversion != 0) || w.SalesConversion > IssueTrackerParam.SalesConversionThresholdMax)); // means no sales conversion recorded
                            break;

                    }
                }
                // The fourteen detection starters are ORed in four steps; only the detections
                // chosen above were filled, so the clause is meant to match a row showing any one
                // of them.
                combinedSystemDetectionFilterClause = combinedSystemDetectionFilterClause.Or(LowStorageCondition).Or(LowMemoryCondition).Or(CameraNotDetectedCondition);
                combinedSystemDetectionFilterClause = combinedSystemDetectionFilterClause.Or(RaspicamNotRunningCondition).Or(FrequentRebootCondition).Or(HighTemperatureCondition).Or(MissingCounterDataCondition);
                combinedSystemDetectionFilterClause = combinedSystemDetectionFilterClause.Or(MissingCounterWiFiDataCondition).Or(FloorSpaceDetectionCondition).Or(HumanDetectionCondition).Or(ObjectDetectionCondition).Or(BigInOutDiscrepancyCondition);
                combinedSystemDetectionFilterClause = combinedSystemDetectionFilterClause.Or(SiteDataDiscrepancyCondition).Or(SalesConversionDetectionCondition);

                combinedFilterCondition = combinedFilterCondition.And(combinedSystemDetectionFilterClause);
            }
            var combinedExclusionFilterClause = PredicateBuilder.New<CounterHealthCheck>();

            // Code 7 keeps rows whose ProactiveSupportReason, lower-cased, equals one of the
            // comma-separated InternalReason entries, also lower-cased. The match is on the whole
            // reason, not a substring, and entries are not trimmed, so "a, b" yields " b", which
            // only matches a reason starting with a space. A null reason compares as empty.
            if (filter.Contains("7"))
            {
                var InternalReasonList = IssueTrackerParam.InternalReason.Split(',').ToList().ConvertAll(c => c.ToLower());

                combinedExclusionFilterClause = combinedExclusionFilterClause.Or(w => InternalReasonList.Contains((w.ProactiveSupportReason ?? "").ToLower()));
                combinedFilterCondition = combinedFilterCondition.And(combinedExclusionFilterClause);
            }

            // The caller's where expression seeds the general expression only for an empty filter
            // or a search, and never in follow-up mode; on every other path
            // generalFilterExpression stays unstarted and the code clauses alone decide.
            // hasSearchTerm is still the value passed in at this point.
            if ((filter == "" || hasSearchTerm) && !IssueTrackerParam.ToFollowUp)
            {
                generalFilterExpression = PredicateBuilder.New<CounterHealthCheck>(where);
            }

            // Follow-up mode adds a clause requiring IssueTrackerFollowUpStatus equal to
            // "followup" in any letter case, and it always sends the call to the combined branch
            // below.
            if (IssueTrackerParam.ToFollowUp)
            {
                var followUpOnly = PredicateBuilder.New<CounterHealthCheck>();

                followUpOnly = followUpOnly.And(w => (w.IssueTrackerFollowUpStatus ?? "").ToLower() == "followup");
                combinedFilterCondition = combinedFilterCondition.And(followUpOnly);
            }

            //add filters into one
            if ((!filter.Contains("4") && !filter.Contains("5") && !filter.Contains("6") && !filter.Contains("7") && !filter.Contains("10") && !filter.Contains("11")) && string.IsNullOrEmpty(IssueTrackerParam.SupportPerson) && !IssueTrackerParam.ToFollowUp)
            {
                if (filter.Contains("9") && !filter.Contains("2"))
                {
                    generalFilterExpression = PredicateBuilder.Or(PredicateBuilder.Or(PredicateBuilder.Or(generalFilterExpression.And(generalFilterExpression), FilterTORTELIOPersonalStatus), feedbackFilterClause), SerialNumberFilter); //original plus find who offline
                }
                else
                {
                    generalFilterExpression = PredicateBuilder.Or(PredicateBuilder.Or(PredicateBuilder.Or(generalFilterExpression.And(generalFilterExpression), FilterTORTELIOPersonalStatus), feedbackFilterClause), followUpStatusFilterClause); //original plus find who offline
                }
            }
            else if (filter == "10")
            {
                // The RMA clauses are only reached when filter equals one of these three strings
                // exactly. "10" ORs the RMA-stage clause with the seed, "11" ORs the RMAOpen
                // clause, and "10,11" requires RMAOpen on top of either. Codes 10 and 11 also
                // switched on code 1 earlier, but that clause is not used on these paths.
                generalFilterExpression = PredicateBuilder.Or(generalFilterExpression.And(generalFilterExpression), RMAOpenFilter);
            }
            else if (filter == "10,11")
            {
                generalFilterExpression = PredicateBuilder.And(PredicateBuilder.Or(generalFilterExpression.And(generalFilterExpression), RMAOpenFilter), FeedbackRMAStageFilter);
            }
            else if (filter == "11")
            {
                generalFilterExpression = PredicateBuilder.Or(generalFilterExpression.And(generalFilterExpression), FeedbackRMAStageFilter);
            }
            else if ((filter.Contains("4") || filter.Contains("5") || filter.Contains("6") || filter.Contains("7") || filter.Contains("8")) || IssueTrackerParam.ToFollowUp)
            {
                generalFilterExpression = PredicateBuilder.Or(generalFilterExpression.And(generalFilterExpression), combinedFilterCondition);
            }
            else if (filter.Contains("5") && !filter.Contains("7") && !filter.Contains("8"))
            {
                generalFilterExpression = PredicateBuilder.Or(generalFilterExpression.And(generalFilterExpression), GeneralCategoriesFilter);
            }
            else if (filter.Contains("5") && filter.Contains("7"))
            {
                generalFilterExpression = PredicateBuilder.And(PredicateBuilder.Or(generalFilterExpression.And(generalFilterExpression), GeneralCategoriesFilter), combinedExclusionFilterClause);
            }
            else if (filter.Contains("6") && !filter.Contains("7") && !filter.Contains("8"))
            {
                generalFilterExpression = PredicateBuilder.Or(generalFilterExpression.And(generalFilterExpression), combinedSystemDetectionFilterClause);
            }
            else if (filter.Contains("6") && filter.Contains("7") && !filter.Contains("8"))
            {
                generalFilterExpression = PredicateBuilder.And(PredicateBuilder.Or(generalFilterExpression.And(generalFilterExpression), combinedSystemDetectionFilterClause), combinedExclusionFilterClause);
            }
            else if (filter.Contains("6") && !filter.Contains("7") && filter.Contains("8"))
            {
                generalFilterExpression = PredicateBuilder.And(PredicateBuilder.Or(generalFilterExpression.And(generalFilterExpression), personalFilter), combinedSystemDetectionFilterClause);
            }
            else if (!filter.Contains("6") && filter.Contains("7") && !filter.Contains("8"))
            {
                generalFilterExpression = PredicateBuilder.Or(generalFilterExpression.And(generalFilterExpression), combinedExclusionFilterClause);
            }
            else if (!filter.Contains("6") && filter.Contains("7") && filter.Contains("8"))
            {
                generalFilterExpression = PredicateBuilder.And(PredicateBuilder.Or(generalFilterExpression.And(generalFilterExpression), combinedExclusionFilterClause), personalFilter); //Counter only 7 and counter id
            }
            else if (!filter.Contains("6") && !filter.Contains("7") && filter.Contains("8"))
            {
                generalFilterExpression = PredicateBuilder.Or(generalFilterExpression.And(generalFilterExpression), personalFilter); //no reason for 7 but counter id
            }
            else
            {
                generalFilterExpression = generalFilterExpression.And(generalFilterExpression); // just to require at least one above condition to be true
            }

            // Rows with BranchID or CompanyID 0 are dropped before both the filtering and the
            // later join, so they never appear in the result. Reassigning the parameter leaves the
            // caller's list unchanged.
            AllCounterHealthCheckList = AllCounterHealthCheckList.Where(w => w.BranchID != 0 && w.CompanyID != 0).ToList();

            // Chooses the key shape. This test and IsGeneralFilter below must agree with
            // FilterAndOrderIssueTrackerList, which joins on BranchID only when IsGeneralFilter is
            // true and there is no search term. SupportPerson is checked against null only, so an
            // empty name leads to serial keys.
            if (!filter.Contains("5") && !filter.Contains("6") && !filter.Contains("7") && !filter.Contains("10") && !filter.Contains("11")
                && IssueTrackerParam.SupportPerson == null && !IssueTrackerParam.ToFollowUp)
            {
                // On this path hasSearchTerm is recomputed from IssueTrackerParam.searchTerm,
                // replacing the argument, and this value is what FilterAndOrderIssueTrackerList
                // receives.
                hasSearchTerm = String.IsNullOrEmpty(IssueTrackerParam.searchTerm) ? false : true;
                if (!hasSearchTerm && !IssueTrackerParam.ToFollowUp)
                {
                    // The expression is compiled to a delegate and run over the in-memory list, so
                    // string tests are ordinal and case-sensitive. Grouping by ServerGUID and
                    // BranchID yields one key per branch with at least one matching counter, and
                    // the join later returns every counter of that branch. Example: a branch with
                    // three counters, one of them offline, gives one key and three rows.
                    TmpFilterBranchIDList = AllCounterHealthCheckList.Where(generalFilterExpression.Compile()).GroupBy(g => new { g.ServerGUID, g.BranchID }).Select(s => new ServerCompanySiteCounterGroup()
                    {
                        ServerGUID = s.FirstOrDefault().ServerGUID,
                        BranchID = s.FirstOrDefault().BranchID
                    }).ToList();
                }
                else
                {
                    // With a search term each matching counter becomes its own key by ServerGUID
                    // and Serial, so only the matching counters come back.
                    TmpFilterBranchIDList = AllCounterHealthCheckList.Where(generalFilterExpression.Compile()).GroupBy(g => new { g.ServerGUID, g.Serial }).Select(s => new ServerCompanySiteCounterGroup()
                    {
                        ServerGUID = s.FirstOrDefault().ServerGUID,
                        Serial = s.FirstOrDefault().Serial
                    }).ToList();
                }
            }
            else
            {
                // Specific filters (5, 6, 7, 10, 11, a support person or follow-up mode) also key
                // by serial and return just the matching counters.
                TmpFilterBranchIDList = AllCounterHealthCheckList.Where(generalFilterExpression.Compile()).GroupBy(g => new { g.ServerGUID, g.Serial }).Select(s => new ServerCompanySiteCounterGroup()
                {
                    ServerGUID = s.FirstOrDefault().ServerGUID,
                    Serial = s.FirstOrDefault().Serial
                }).ToList();
            }
            returnedIssueTrackerList = new List<FFCameraViewModel>();

            // IsGeneralFilter repeats the grouping test above without the search term; it tells
            // FilterAndOrderIssueTrackerList which key shape TmpFilterBranchIDList holds.
            var IsGeneralFilter = true;
            if (filter.Contains("5") || filter.Contains("6") || filter.Contains("7") || filter.Contains("10") || filter.Contains("11") || IssueTrackerParam.SupportPerson != null || IssueTrackerParam.ToFollowUp)
            {
                IsGeneralFilter = false;//is is for Specific and Searched Filters;
            }

            returnedIssueTrackerList = FilterAndOrderIssueTrackerList(TmpFilterBranchIDList, AllCounterHealthCheckList, sort, IssueTrackerParam, LastOnlineTimeFrame, IsGeneralFilter, hasSearchTerm);

            // The counts cover the whole result before paging. TotalPageNumberCount is integer
            // division plus one: 25 rows at 10 per page give 3, and 20 rows also give 3.
            TotalCounterCount = returnedIssueTrackerList.Count;
            TotalPageNumberCount = (TotalCounterCount / itemPerPage) + 1;

            // skipItem is an absolute row offset, not a page number; itemPerPage -1 skips paging
            // entirely.
            returnedIssueTrackerList = (itemPerPage != -1) ? returnedIssueTrackerList.Skip(skipItem).Take(itemPerPage).ToList() : returnedIssueTrackerList.ToList();

            return returnedIssueTrackerList;
        }

        //to get the selected column values from db
        public List<uploadedParamVM> getSelectedCol()
        {
            // Reads every CounterHealthCheck row with no filter; the two Selects compose into one
            // SQL projection of six columns, so the rest of each row is not loaded.
            var counterHealthChecks = DataContext.CounterHealthCheck;
            var z = counterHealthChecks.Select(chc => new { chc.Serial, chc.CounterParamStatus, chc.CompanyName, chc.Server, chc.CompanySerial, chc.BranchName })
                .Select(s => new uploadedParamVM
                {
                    serial = s.Serial,
                    counterParamStatus = s.CounterParamStatus,
                    companyName = s.CompanyName,
                    Server = s.Server,
                    companySerial = s.CompanySerial,
                    branchName = s.BranchName
                }).ToList();
            return z;
        }

        /// <summary>
        /// Expands the key list from GetIssueTrackerList into view models, then applies the
        /// requested sort. Both branches build the same FFCameraViewModel field by field, so a
        /// field added or changed in one must be copied to the other. The key shape chosen by
        /// IsGeneralFilter and HasSearchTerm must match the one GetIssueTrackerList built, or the
        /// join finds nothing.
        /// </summary>
        public List<FFCameraViewModel> FilterAndOrderIssueTrackerList(List<ServerCompanySiteCounterGroup> TmpFilterBranchIDList, IEnumerable<CounterHealthCheck> AllCounterHealthCheckList, int sort, GetCounterHealthCheckListParamObject IssueTrackerParam, DateTime LastOnlineTimeFrame, bool IsGeneralFilter, bool HasSearchTerm)
        {
            List<FFCameraViewModel> returnedIssueTrackerList = new List<FFCameraViewModel>();

            if (IsGeneralFilter && !HasSearchTerm)
            {
                // An in-memory inner join: each key yields one row per counter sharing its
                // ServerGUID and BranchID, in key order, with no ordering applied until the sort
                // switch.
                returnedIssueTrackerList = (from filteredBranch in TmpFilterBranchIDList
                                            join dbCHC in AllCounterHealthCheckList on new { filteredBranch.ServerGUID, filteredBranch.BranchID } equals new { dbCHC.ServerGUID, dbCHC.BranchID }
                                            select new FFCameraViewModel
                                            {
                                                // Besides plain copies, some fields are derived:
                                                // status strings that are empty or "0/0" become "",
                                                // zone counters count as verified, and missing-data
                                                // counts are zeroed for usage types the filters
                                                // ignore. The two discrepancy percentages are zeroed
                                                // unless the row passes the same gates as the
                                                // discrepancy filters; a door counter with
                                                // discrepancy 15 and a threshold of 20 shows 0.
                                                // IssueTrackerFollowUpStatus becomes "new" when the
                                                // code 2 test holds for an online line-0 counter,
                                                // otherwise the stored status or "".
                                                ResellerCompanyCode = dbCHC.ResellerCompanyCode,
                                                CompanyID = dbCHC.CompanyID,
                                                CompanyCode = dbCHC.CompanyCode,
                                                CompanyName = dbCHC.CompanyName,
                                                BranchId = dbCHC.BranchID,
                                                BranchCode = dbCHC.BranchCode,
                                                BranchName = dbCHC.BranchName,
                                                Serial = dbCHC.Serial,
                                                CompanySerial = dbCHC.CompanySerial,
                                                CameraName = dbCHC.CameraName,
                                                Server = dbCHC.Server,
                                                CameraFirmwareVersion = dbCHC.CameraFirmwareVersion,
                                                CounterLED = dbCHC.CounterLED,
                                                HCuserRemark = dbCHC.HCuserRemark,
                                                CustomerDataIssueCategory = dbCHC.CustomerDataIssueCategory,
                                                CustomerDataIssueComment = dbCHC.CustomerDataIssueComment,
                                                CustomerDataIssueCommentTimestamp = dbCHC.CustomerDataIssueCommentTimestamp,
                                                FFCDataIssueCategory = dbCHC.FFCDataIssueCategory,
                                                FFCDataIssueComment = dbCHC.FFCDataIssueComment,
                                                FFCDataIssueCommentTimestamp = dbCHC.FFCDataIssueCommentTimestamp,
                                                HCAction = dbCHC.HCAction,
                                                IsOnline = dbCHC.IsOnline,
                                                ServerGUID = dbCHC.ServerGUID,
                                                LastHeartBeatDateTime = dbCHC.LastHeartBeatDateTime,
                                                ReportSendStatus = !String.IsNullOrEmpty(dbCHC.ReportSendStatus) && dbCHC.ReportSendStatus != "0/0" ? dbCHC.ReportSendStatus : "",
                                                FTPExportStatus = !String.IsNullOrEmpty(dbCHC.FTPExportStatus) && dbCHC.FTPExportStatus != "0/0" ? dbCHC.FTPExportStatus : "",
                                                SalesConversionAggregationStatusString = !String.IsNullOrEmpty(dbCHC.SalesConversionAggregationStatus) && dbCHC.SalesConversionAggregationStatus != "0/0" ? dbCHC.SalesConversionAggregationStatus : "",
                                                AutomatedCounterLEDReply = dbCHC.AutomatedCounterLEDReply,
                                                IsCounterDisabled = dbCHC.IsCounterDisabled,
                                                UsageType = dbCHC.UsageType,
                                                AllocationDateTime = dbCHC.AllocationDateTime,
                                                CounterWarrantyExpiryDateTime = dbCHC.CounterWarrantyExpiryDateTime,
                                                CounterVerifiedDateTime = dbCHC.CounterVerifiedDateTime,
                                                IsVerified = ((dbCHC.UsageType ?? "").Contains("|zone|") || dbCHC.IsVerified),
                                                Reverify = dbCHC.Reverify,
                                                SiteVerifiedDateTime = dbCHC.SiteVerifiedDateTime,
                                                Verification_StartDateTime = dbCHC.Verification_StartDateTime,
                                                MissingHourlyDataCount = ((dbCHC.UsageType ?? "").Contains("|door|") || (dbCHC.UsageType ?? "").Contains("|corridor|")) ? dbCHC.MissingHourlyDataCount : 0,
                                                MissingWiFiHourlyDataCount = ((dbCHC.UsageType ?? "").Contains("|door|") || (dbCHC.UsageType ?? "").Contains("|corridor|") || (dbCHC.UsageType ?? "").Contains("|zone|") || (dbCHC.UsageType ?? "").Contains("|heatmap|") || (dbCHC.UsageType ?? "").Contains("|queue|")) ? dbCHC.MissingWiFiHourlyDataCount : 0,
                                                CounterStorageSize = dbCHC.CounterStorageSize,
                                                CounterMemorySize = dbCHC.CounterMemorySize,
                                                CameraNotDetected = dbCHC.CameraNotDetected,
                                                RaspicamNotRunning = dbCHC.RaspicamNotRunning,
                                                RebootCount = dbCHC.RebootCount,
                                                Temperature = dbCHC.Temperature,
                                                floorSpaceCount = dbCHC.floorSpaceCount,
                                                humanDetectCount = dbCHC.humanDetectCount,
                                                objectCount = dbCHC.objectCount,
                                                CounterDiscrepancyPercentage = ((dbCHC.ProactiveSupportReason ?? "").Contains("FALSE ALARM") || (dbCHC.ProactiveSupportReason ?? "").Contains("CANNOT ACHIEVE") || dbCHC.LastHeartBeatDateTime < LastOnlineTimeFrame
                            || !(dbCHC.UsageType ?? "").Contains("|door|") || (dbCHC.UsageType ?? "").Contains("|isSwingDoor|") || (dbCHC.UsageType ?? "").Contains("|areaCounting|") || (dbCHC.CounterValueIn < IssueTrackerParam.DataDiscrepancyMinimumCountThreshold && dbCHC.CounterValueOut < IssueTrackerParam.DataDiscrepancyMinimumCountThreshold) || dbCHC.CounterBigInOutDiscrepancyCount <= IssueTrackerParam.CounterDataDiscrepancyPercentageThreshold ? 0 : dbCHC.CounterBigInOutDiscrepancyCount),
                                                SiteDiscrepancyPercentage = (dbCHC.LastHeartBeatDateTime < LastOnlineTimeFrame || !(dbCHC.UsageType ?? "").Contains("|door|") || (dbCHC.UsageType ?? "").Contains("|isSwingDoor|") || (dbCHC.UsageType ?? "").Contains("|areaCounting|") || (dbCHC.ValueIn < IssueTrackerParam.DataDiscrepancyMinimumCountThreshold && dbCHC.ValueOut < IssueTrackerParam.DataDiscrepancyMinimumCountThreshold) || dbCHC.BigInOutDiscrepancyCount <= IssueTrackerParam.SiteDataDiscrepancyPercentageThreshold ? 0 : dbCHC.BigInOutDiscrepancyCount),
                                                SalesConversion = dbCHC.SalesConversion,
                                                ProactiveSupportLine = dbCHC.ProactiveSupportLine,
                                                ProactiveSupportPersonName = dbCHC.ProactiveSupportPersonName,
                                                ProactiveSupportReason = dbCHC.ProactiveSupportReason,
                                                ProactiveInternalNote = dbCHC.ProactiveInternalNote,
                                                ProactiveLineUpdateDateTime = dbCHC.ProactiveLineUpdateDateTime,
                                                IssueTrackerFollowUpStatus = dbCHC.ProactiveSupportLine == 0 && dbCHC.LastHeartBeatDateTime >= LastOnlineTimeFrame && (
                            (dbCHC.FFCDataIssueCommentTimestamp < dbCHC.CustomerDataIssueCommentTimestamp && !String.IsNullOrEmpty(dbCHC.CustomerDataIssueCategory) && !(dbCHC.CustomerDataIssueCategory ?? "").Contains("CLOSE CASE")) ||
                            (!String.IsNullOrEmpty(dbCHC.CustomerDataIssueCategory) && (dbCHC.FFCDataIssueCategory ?? "").Contains("TORTELIO INVESTIGATING")) ||
                            (!String.IsNullOrEmpty(dbCHC.CustomerDataIssueCategory) && !(dbCHC.CustomerDataIssueCategory ?? "").ToLower().Contains("close case") && (String.IsNullOrEmpty(dbCHC.FFCDataIssueCategory)))) ? "new" : (dbCHC.IssueTrackerFollowUpStatus ?? ""),
                                                IssueTrackerFollowUpDate = dbCHC.IssueTrackerFollowUpDate,
                                                RMAStage = dbCHC.RMAStage,
                                                RMAExternalRemark = dbCHC.RMAExternalRemark,
                                                RMAOpen = dbCHC.RMAOpen
                                            }
                ).ToList();
            }
            else
            {
                // Search and specific filters: each serial key joins its matching counters,
                // pre-ordered by server, company, branch and last heartbeat; that order is kept
                // when sort is not 1 to 4. The derived fields follow the same rules as the branch
                // path.
                returnedIssueTrackerList = (from filteredBranch in TmpFilterBranchIDList
                                            join dbCHC in AllCounterHealthCheckList on new { filteredBranch.ServerGUID, filteredBranch.Serial } equals new { dbCHC.ServerGUID, dbCHC.Serial }
                                            select new { filteredBranch, dbCHC }).OrderBy(a => a.dbCHC.ServerGUID).ThenBy(a => a.dbCHC.CompanyID).ThenBy(a => a.dbCHC.BranchID).ThenBy(a => a.dbCHC.LastHeartBeatDateTime).Select(a => new FFCameraViewModel
                                            {
                                                ResellerCompanyCode = a.dbCHC.ResellerCompanyCode,
                                                CompanyID = a.dbCHC.CompanyID,
                                                CompanyCode = a.dbCHC.CompanyCode,
                                                CompanyName = a.dbCHC.CompanyName,
                                                BranchId = a.dbCHC.BranchID,
                                                BranchCode = a.dbCHC.BranchCode,
                                                BranchName = a.dbCHC.BranchName,
                                                Serial = a.dbCHC.Serial,
                                                CompanySerial = a.dbCHC.CompanySerial,
                                                CameraName = a.dbCHC.CameraName,
                                                Server = a.dbCHC.Server,
                                                CameraFirmwareVersion = a.dbCHC.CameraFirmwareVersion,
                                                CounterLED = a.dbCHC.CounterLED,
                                                HCuserRemark = a.dbCHC.HCuserRemark,
                                                CustomerDataIssueCategory = a.dbCHC.CustomerDataIssueCategory,
                                                CustomerDataIssueComment = a.dbCHC.CustomerDataIssueComment,
                                                CustomerDataIssueCommentTimestamp = a.dbCHC.CustomerDataIssueCommentTimestamp,
                                                FFCDataIssueCategory = a.dbCHC.FFCDataIssueCategory,
                                                FFCDataIssueComment = a.dbCHC.FFCDataIssueComment,
                                                FFCDataIssueCommentTimestamp = a.dbCHC.FFCDataIssueCommentTimestamp,
                                                HCAction = a.dbCHC.HCAction,
                                                IsOnline = a.dbCHC.IsOnline,
                                                ServerGUID = a.dbCHC.ServerGUID,
                                                LastHeartBeatDateTime = a.dbCHC.LastHeartBeatDateTime,
                                                ReportSendStatus = !String.IsNullOrEmpty(a.dbCHC.ReportSendStatus) && a.dbCHC.ReportSendStatus != "0/0" ? a.dbCHC.ReportSendStatus : "",
                                                FTPExportStatus = !String.IsNullOrEmpty(a.dbCHC.FTPExportStatus) && a.dbCHC.FTPExportStatus != "0/0" ? a.dbCHC.FTPExportStatus : "",
                                                SalesConversionAggregationStatusString = !String.IsNullOrEmpty(a.dbCHC.SalesConversionAggregationStatus) && a.dbCHC.SalesConversionAggregationStatus != "0/0" ? a.dbCHC.SalesConversionAggregationStatus : "",
                                                AutomatedCounterLEDReply = a.dbCHC.AutomatedCounterLEDReply,
                                                IsCounterDisabled = a.dbCHC.IsCounterDisabled,
                                                UsageType = a.dbCHC.UsageType,
                                                AllocationDateTime = a.dbCHC.AllocationDateTime,
                                                CounterWarrantyExpiryDateTime = a.dbCHC.CounterWarrantyExpiryDateTime,
                                                CounterVerifiedDateTime = a.dbCHC.CounterVerifiedDateTime,
                                                IsVerified = ((a.dbCHC.UsageType ?? "").Contains("|zone|") || a.dbCHC.IsVerified),
                                                Reverify = a.dbCHC.Reverify,
                                                SiteVerifiedDateTime = a.dbCHC.SiteVerifiedDateTime,
                                                Verification_StartDateTime = a.dbCHC.Verification_StartDateTime,
                                                MissingHourlyDataCount = ((a.dbCHC.UsageType ?? "").Contains("|door|") || (a.dbCHC.UsageType ?? "").Contains("|corridor|")) ? a.dbCHC.MissingHourlyDataCount : 0,
                                                MissingWiFiHourlyDataCount = ((a.dbCHC.UsageType ?? "").Contains("|door|") || (a.dbCHC.UsageType ?? "").Contains("|corridor|") || (a.dbCHC.UsageType ?? "").Contains("|zone|") || (a.dbCHC.UsageType ?? "").Contains("|heatmap|") || (a.dbCHC.UsageType ?? "").Contains("|queue|")) ? a.dbCHC.MissingWiFiHourlyDataCount : 0,
                                                CounterStorageSize = a.dbCHC.CounterStorageSize,
                                                CounterMemorySize = a.dbCHC.CounterMemorySize,
                                                CameraNotDetected = a.dbCHC.CameraNotDetected,
                                                RaspicamNotRunning = a.dbCHC.RaspicamNotRunning,
                                                RebootCount = a.dbCHC.RebootCount,
                                                Temperature = a.dbCHC.Temperature,
                                                floorSpaceCount = a.dbCHC.floorSpaceCount,
                                                humanDetectCount = a.dbCHC.humanDetectCount,
                                                objectCount = a.dbCHC.objectCount,
                                                CounterDiscrepancyPercentage = ((a.dbCHC.ProactiveSupportReason ?? "").Contains("FALSE ALARM") || (a.dbCHC.ProactiveSupportReason ?? "").Contains("CANNOT ACHIEVE") || a.dbCHC.LastHeartBeatDateTime < LastOnlineTimeFrame
                            || !(a.dbCHC.UsageType ?? "").Contains("|door|") || (a.dbCHC.UsageType ?? "").Contains("|isSwingDoor|") || (a.dbCHC.UsageType ?? "").Contains("|areaCounting|") || (a.dbCHC.CounterValueIn < IssueTrackerParam.DataDiscrepancyMinimumCountThreshold && a.dbCHC.CounterValueOut < IssueTrackerParam.DataDiscrepancyMinimumCountThreshold) || a.dbCHC.CounterBigInOutDiscrepancyCount <= IssueTrackerParam.CounterDataDiscrepancyPercentageThreshold ? 0 : a.dbCHC.CounterBigInOutDiscrepancyCount),
                                                SiteDiscrepancyPercentage = (a.dbCHC.LastHeartBeatDateTime < LastOnlineTimeFrame || !(a.dbCHC.UsageType ?? "").Contains("|door|") || (a.dbCHC.UsageType ?? "").Contains("|isSwingDoor|") || (a.dbCHC.UsageType ?? "").Contains("|areaCounting|") || (a.dbCHC.ValueIn < IssueTrackerParam.DataDiscrepancyMinimumCountThreshold && a.dbCHC.ValueOut < IssueTrackerParam.DataDiscrepancyMinimumCountThreshold) || a.dbCHC.BigInOutDiscrepancyCount <= IssueTrackerParam.SiteDataDiscrepancyPercentageThreshold ? 0 : a.dbCHC.BigInOutDiscrepancyCount),
                                                SalesConversion = a.dbCHC.SalesConversion,
                                                ProactiveSupportLine = a.dbCHC.ProactiveSupportLine,
                                                ProactiveSupportPersonName = a.dbCHC.ProactiveSupportPersonName,
                                                ProactiveSupportReason = a.dbCHC.ProactiveSupportReason,
                                                ProactiveInternalNote = a.dbCHC.ProactiveInternalNote,
                                                ProactiveLineUpdateDateTime = a.dbCHC.ProactiveLineUpdateDateTime,
                                                IssueTrackerFollowUpStatus = a.dbCHC.ProactiveSupportLine == 0 && a.dbCHC.LastHeartBeatDateTime >= LastOnlineTimeFrame && (
                            (a.dbCHC.FFCDataIssueCommentTimestamp < a.dbCHC.CustomerDataIssueCommentTimestamp && !String.IsNullOrEmpty(a.dbCHC.CustomerDataIssueCategory) && !(a.dbCHC.CustomerDataIssueCategory ?? "").Contains("CLOSE CASE")) ||
                            (!String.IsNullOrEmpty(a.dbCHC.CustomerDataIssueCategory) && (a.dbCHC.FFCDataIssueCategory ?? "").Contains("TORTELIO INVESTIGATING")) ||
                            (!String.IsNullOrEmpty(a.dbCHC.CustomerDataIssueCategory) && !(a.dbCHC.CustomerDataIssueCategory ?? "").ToLower().Contains("close case") && (String.IsNullOrEmpty(a.dbCHC.FFCDataIssueCategory)))) ? "new" : (a.dbCHC.IssueTrackerFollowUpStatus ?? ""),
                                                IssueTrackerFollowUpDate = a.dbCHC.IssueTrackerFollowUpDate,
                                                RMAStage = a.dbCHC.RMAStage,
                                                RMAExternalRemark = a.dbCHC.RMAExternalRemark,
                                                RMAOpen = a.dbCHC.RMAOpen
                                            }
                ).ToList();
            }

            // The sort is applied last and replaces the join order: 1 repeats the server, company,
            // branch, heartbeat order; 2 and 3 order by server, then customer or FFC category
            // descending, which puts null categories last within a server; 4 orders by
            // IssueTrackerFollowUpDate ascending. Any other value keeps the order from above.
            switch (sort)
            {
                case 1:
                    returnedIssueTrackerList = returnedIssueTrackerList.OrderBy(o => o.ServerGUID).ThenBy(o => o.CompanyID).ThenBy(o => o.BranchId).ThenBy(o => o.LastHeartBeatDateTime).ToList();
                    break;
                case 2:
                    returnedIssueTrackerList = returnedIssueTrackerList.OrderBy(o => o.ServerGUID).ThenByDescending(o => o.CustomerDataIssueCategory).ToList();
                    break;
                case 3:
                    returnedIssueTrackerList = returnedIssueTrackerList.OrderBy(o => o.ServerGUID).ThenByDescending(o => o.FFCDataIssueCategory).ToList();
                    break;
                case 4:
                    returnedIssueTrackerList = returnedIssueTrackerList.OrderBy(o => o.IssueTrackerFollowUpDate).ToList();
                    break;
                default:
                    break;
            }

            return returnedIssueTrackerList;
        }

        /// <summary>
        /// One page of counters for the verification tracker. The filter codes follow the fields
        /// they test: filter "1" offline and "2" online (heartbeat within a day, as in the issue
        /// tracker); Status holds VerificationStatus values (New: no tuner yet, Verifying: a tuner
        /// is assigned, Verified: verified since the last allocation); SpecialCondition 1 urgent,
        /// 2 reverify requested, 3 verification requested by the user; Problem lists problem
        /// statements. Preset and CounterHardwareType have no column here and are not applied.
        /// </summary>
        public VerificationTrackerViewModel GetVerificationTrackerList(ref int TotalCounterCount, ref int TotalPageNumberCount, GetVerificationListParamObject VerificationTrackerParam = null)
        {
            // A null parameter object becomes an empty one, so every optional filter is off; a
            // null filter string acts as empty.
            var param = VerificationTrackerParam ?? new GetVerificationListParamObject();
            var filter = param.filter ?? "";
            // Same one-day online cut-off as the issue tracker, taken once so codes 1 and 2
            // compare against one instant.
            DateTime LastOnlineTimeFrame = DateTime.UtcNow.AddDays(-1);
            // Every query starts by excluding rows with BranchID or CompanyID 0, so the condition
            // is always started and later And calls extend it.
            var condition = PredicateBuilder.New<CounterHealthCheck>(w => w.BranchID != 0 && w.CompanyID != 0);

            var scope = param.ServerCompanySite;
            // Each scope field narrows the query only when set; an empty string or 0 means no
            // limit on that field.
            if (scope != null)
            {
                if (!string.IsNullOrEmpty(scope.ServerGUID)) condition = condition.And(w => w.ServerGUID == scope.ServerGUID);
                if (scope.CompanyID != 0) condition = condition.And(w => w.CompanyID == scope.CompanyID);
                if (scope.BranchID != 0) condition = condition.And(w => w.BranchID == scope.BranchID);
                if (!string.IsNullOrEmpty(scope.Serial)) condition = condition.And(w => w.Serial == scope.Serial);
            }
            // Reseller callers are limited to rows with their own ResellerID.
            if (param.IsReseller) condition = condition.And(w => w.ResellerID == param.ResellerID);
            if (!string.IsNullOrEmpty(param.searchTerm))
            {
                // The term is lower-cased once and matched as a substring of five lower-cased text
                // columns, with nulls treated as empty, so the search ignores letter case whatever
                // the database collation.
                var term = param.searchTerm.ToLower();
                condition = condition.And(w => (w.Serial ?? "").ToLower().Contains(term) || (w.CompanySerial ?? "").ToLower().Contains(term)
                    || (w.CompanyName ?? "").ToLower().Contains(term) || (w.BranchName ?? "").ToLower().Contains(term) || (w.CameraName ?? "").ToLower().Contains(term));
            }
            // TunerName must equal Verification_Tuner exactly.
            if (!string.IsNullOrEmpty(param.TunerName)) condition = condition.And(w => w.Verification_Tuner == param.TunerName);
            // Codes use Contains, so "1" also fires for "10" or "12"; with both 1 and 2 present
            // the two heartbeat tests exclude each other and no row is returned.
            if (filter.Contains("1")) condition = condition.And(w => w.LastHeartBeatDateTime < LastOnlineTimeFrame);
            if (filter.Contains("2")) condition = condition.And(w => w.LastHeartBeatDateTime >= LastOnlineTimeFrame);

            if (param.Status != null && param.Status.Count > 0)
            {
                // Selected statuses are ORed and the group is ANDed into the query. Verified means
                // IsVerified with AllocationDateTime at or before CounterVerifiedDateTime; any
                // other row is New when no tuner is set (null or empty) and Verifying otherwise,
                // so the three statuses split the rows without overlap. Example: a counter
                // verified before its latest allocation counts as New or Verifying again.
                var status = PredicateBuilder.New<CounterHealthCheck>();
                if (param.Status.Contains((int)Enums.VerificationStatus.New))
                    status = status.Or(w => !(w.IsVerified && w.AllocationDateTime <= w.CounterVerifiedDateTime) && (w.Verification_Tuner == null || w.Verification_Tuner == ""));
                if (param.Status.Contains((int)Enums.VerificationStatus.Verifying))
                    status = status.Or(w => !(w.IsVerified && w.AllocationDateTime <= w.CounterVerifiedDateTime) && w.Verification_Tuner != null && w.Verification_Tuner != "");
                if (param.Status.Contains((int)Enums.VerificationStatus.Verified))
                    status = status.Or(w => w.IsVerified && w.AllocationDateTime <= w.CounterVerifiedDateTime);
                // IsStarted is false when the list held only unknown codes; the status group is
                // then left out and the query is not narrowed by status.
                if (status.IsStarted) condition = condition.And(status);
            }
            if (param.SpecialCondition != null && param.SpecialCondition.Count > 0)
            {
                // Special conditions are ORed the same way; Urgent and Reverify are stored as
                // strings and must be exactly "1".
                var special = PredicateBuilder.New<CounterHealthCheck>();
                if (param.SpecialCondition.Contains(1)) special = special.Or(w => w.Urgent == "1");
                if (param.SpecialCondition.Contains(2)) special = special.Or(w => w.Reverify == "1");
                if (param.SpecialCondition.Contains(3)) special = special.Or(w => w.IsUserRequestVerification);
                if (special.IsStarted) condition = condition.And(special);
            }
            if (param.Problem != null && param.Problem.Count > 0)
            {
                var problems = param.Problem;
                // Problem statements must match exactly; a null statement compares as empty, so an
                // empty entry in the list selects rows with no problem recorded. Contains over the
                // local list becomes an IN test in SQL.
                condition = condition.And(w => problems.Contains(w.Verification_ProblemStatement ?? ""));
            }

            // AsExpandable lets Entity Framework accept the LinqKit starters combined in
            // condition. Only the Where runs in SQL; ordering by start time then serial, the
            // counts and the page cut all happen in memory on the full match list.
            var rows = dbset.AsExpandable().Where(condition).ToList().OrderBy(o => o.Verification_StartDateTime).ThenBy(o => o.Serial).ToList();
            TotalCounterCount = rows.Count;
            // Page count is matches divided by page size plus one, e.g. 25 rows at 10 per page
            // give 3; a page size of 0 or less gives one page holding every row.
            TotalPageNumberCount = param.itemPerPage > 0 ? (TotalCounterCount / param.itemPerPage) + 1 : 1;
            if (param.itemPerPage > 0)
            {
                // page is 1-based and values below 1 act as 1: page 3 at 10 per page skips 20 rows
                // and takes rows 21 to 30.
                rows = rows.Skip(Math.Max(param.page - 1, 0) * param.itemPerPage).Take(param.itemPerPage).ToList();
            }

            // A mapper is configured locally for this one entity-to-view-model pair, independent
            // of the static Mapper used by GetCounterHealthCheckList. The result carries both the
            // raw page rows and their mapped copies.
            var mapper = new AutoMapper.MapperConfiguration(c => c.CreateMap<CounterHealthCheck, CounterHealthCheckViewModel>()).CreateMapper();
            return new VerificationTrackerViewModel
            {
                dbSetData = rows,
                counterHealthCheckViewModelList = mapper.Map<List<CounterHealthCheckViewModel>>(rows),
                TotalCounterCount = TotalCounterCount,
                TotalPageNumberCount = TotalPageNumberCount,
                IsSuccessful = true
            };
        }

        public void BulkUpdate(List<CounterHealthCheck> data)
        {
            // Hands the list to the bulk extension on DataContext, which writes the rows in one
            // batch matched by key, outside SaveChanges.
            DataContext.BulkUpdate(data);
        }
        public void BulkDelete(List<CounterHealthCheck> data)
        {
            // Deletes the given rows in the database by key through the same bulk extension,
            // outside SaveChanges.
            DataContext.BulkDelete(data);
        }

        //dynamically filter counter columns based on db val and condition
        public List<CounterHealthCheck> DynamicQueryBuilder(List<DynamicQueryObject> filterList)
        {
            // String-column tests go into option, numeric and date tests into ColumnClause, and
            // Condition ORs the two, so a row is returned when it satisfies any single entry in
            // filterList, not all of them. Example: [RebootCount greaterThan 5, CompanyName
            // contains "x"] returns rows meeting either.
            var Condition = PredicateBuilder.New<CounterHealthCheck>();
            var ColumnClause = PredicateBuilder.New<CounterHealthCheck>();
            var option = PredicateBuilder.New<CounterHealthCheck>();
            List<CounterHealthCheck> filteredCounter = new List<CounterHealthCheck>();

            foreach (var item in filterList)
            {
                // columnName must be the exact, case-sensitive name of a public property of
                // CounterHealthCheck; otherwise GetProperty returns null and the next line throws.
                PropertyInfo propInfo = typeof(CounterHealthCheck).GetProperty(item.columnName);

                // Dispatch uses the property type's short name, so a nullable column reports
                // "Nullable`1", falls to the default case and the entry is passed over.
                var type = propInfo.PropertyType.Name;
                // pe is the lambda parameter and left reads the column from it; each entry builds
                // its own lambda over its own parameter before the Or calls combine them.
                ParameterExpression pe = Expression.Parameter(typeof(CounterHealthCheck), "type");
                MemberExpression left = Expression.Property(pe, item.columnName);
                MethodInfo method = null;
                Boolean valueToBeNot;

                switch (type)
                {
                    case "String":
                        // contains and notContain call string.Contains, isEqual and isNotEqual
                        // call string.Equals, and the two negative options wrap the call in Not.
                        // Any other option leaves method null and Expression.Call throws.
                        valueToBeNot = item.option == "isNotEqual" || item.option == "notContain" ? true : false;
                        switch (item.option)
                        {
                            case "contains":
                            case "notContain":
                                method = typeof(string).GetMethod("Contains", new[] { typeof(string) });
                                break;
                            case "isEqual":
                            case "isNotEqual":
                                method = typeof(string).GetMethod("Equals", new[] { typeof(string) });
                                break;
                            default:
                                break;
                        }
                        // item.value is used as given, so a null value becomes a null string
                        // constant.
                        ConstantExpression constantVal = Expression.Constant(item.value, typeof(string));
                        MethodCallExpression methodEx = Expression.Call(left, method, constantVal);

                        Expression<Func<CounterHealthCheck, Boolean>> exp = null;
                        if (!valueToBeNot)
                        {
                            exp = Expression.Lambda<Func<CounterHealthCheck, Boolean>>(methodEx, pe);
                        }
                        else
                        {
                            exp = Expression.Lambda<Func<CounterHealthCheck, Boolean>>(Expression.Not(methodEx), pe);
                        }
                        option = option.Or(exp);
                        break;

                    case "Int64":
                    case "Int32":
                    case "Double":
                    case "Decimal":
                    case "DateTime":
                        // isEqual and isNotEqual use the type's Equals; greaterThan, lessThan,
                        // greaterOrEqualThan and lessOrEqualThan call CompareTo and compare its
                        // result with 0. An unrecognised option maps to Equal but leaves method
                        // null, so Expression.Call fails.
                        var valueToBeNot2 = item.option == "isNotEqual" ? true : false;
                        Expression comparisonExpr = null;
                        ExpressionType ex = item.option == "greaterThan" ? ExpressionType.GreaterThan : item.option == "lessThan" ? ExpressionType.LessThan : item.option == "greaterOrEqualThan" ? ExpressionType.GreaterThanOrEqual : item.option == "lessOrEqualThan" ? ExpressionType.LessThanOrEqual : ExpressionType.Equal;

                        // conversionType follows the outer case and picks the Equals or CompareTo
                        // overload that takes the same type, so the constant needs no conversion.
                        Type conversionType = propInfo.PropertyType.Name == "Int64" ? typeof(Int64) :
                            propInfo.PropertyType.Name == "Int32" ? typeof(Int32) :
                            propInfo.PropertyType.Name == "Double" ? typeof(Double) :
                            propInfo.PropertyType.Name == "Decimal" ? typeof(Decimal) :
                            propInfo.PropertyType.Name == "DateTime" ? typeof(DateTime) :
                            null;
                        switch (item.option)
                        {
                            case "isEqual":
                            case "isNotEqual":
                                method = conversionType.GetMethod("Equals", new[] { conversionType });
                                break;
                            case "greaterThan":
                            case "lessThan":
                            case "greaterOrEqualThan":
                            case "lessOrEqualThan":
                                method = conversionType.GetMethod("CompareTo", new[] { conversionType });
                                break;
                            default:
                                break;
                        }

                        // Only the conversion for the column's own type runs; the others stay at
                        // their defaults. Convert and DateTime.Parse use the current culture and
                        // throw on text they cannot read, such as "abc" for an Int32 column.
                        Int64 setValueToInt64 = propInfo.PropertyType.Name == "Int64" ? Convert.ToInt64(item.value) : 0;
                        Int32 setValueToInt32 = propInfo.PropertyType.Name == "Int32" ? Convert.ToInt32(item.value) : 0;
                        Double setValueToDouble = propInfo.PropertyType.Name == "Double" ? Convert.ToDouble(item.value) : 0;
                        Decimal setValueToDecimal = propInfo.PropertyType.Name == "Decimal" ? Convert.ToDecimal(item.value) : 0;
                        DateTime setValueToDateTime = propInfo.PropertyType.Name == "DateTime" ? DateTime.Parse(item.value) : default(DateTime);

                        // The typed constant is held as object only to share one conditional
                        // expression; it is cast back to Expression for the call.
                        object convertedValue = propInfo.PropertyType.Name == "Int64" ? Expression.Constant(setValueToInt64, typeof(long)) :
                            propInfo.PropertyType.Name == "Int32" ? Expression.Constant(setValueToInt32, typeof(Int32)) :
                            propInfo.PropertyType.Name == "Double" ? Expression.Constant(setValueToDouble, typeof(Double)) :
                            propInfo.PropertyType.Name == "Decimal" ? Expression.Constant(setValueToDecimal, typeof(Decimal)) :
                            propInfo.PropertyType.Name == "DateTime" ? Expression.Constant(setValueToDateTime, typeof(DateTime)) :
                            null;

                        MethodCallExpression mEx = Expression.Call(left, method, ((Expression)convertedValue));

                        if (ex != ExpressionType.Equal)
                        {
                            // CompareTo returns an int, so its result is compared with an Int32
                            // zero: greaterThan with value 5 builds type =>
                            // type.Column.CompareTo(5) > 0, true for 6 and above on an integer
                            // column.
                            comparisonExpr = Expression.MakeBinary(ex, mEx, Expression.Constant(0));
                        }

                        // isEqual uses the Equals call directly, isNotEqual wraps it in Not, and
                        // every ordering option uses comparisonExpr.
                        Expression<Func<CounterHealthCheck, Boolean>> expTypes = ex == ExpressionType.Equal && !valueToBeNot2 ? Expression.Lambda<Func<CounterHealthCheck, Boolean>>(mEx, pe) :
                                                                            ex == ExpressionType.Equal && valueToBeNot2 ? Expression.Lambda<Func<CounterHealthCheck, Boolean>>(Expression.Not(mEx), pe) :
                                                                            Expression.Lambda<Func<CounterHealthCheck, Boolean>>(comparisonExpr, pe);
                        ColumnClause = ColumnClause.Or(expTypes);

                        break;

                    default:
                        break;
                }
            }
            // The combined condition runs in the database through AsExpandable, and full
            // CounterHealthCheck entities come back, not view models.
            Condition = Condition.Or(option).Or(ColumnClause);
            filteredCounter = dbset.AsExpandable().Where(Condition).ToList();

            return filteredCounter;
        }

        /// <summary>
        /// Flattens every counter that has a camera row with the same Serial into one verification
        /// record. The join runs in SQL as an inner join, so counters without a camera row are
        /// dropped and a serial with several camera rows appears once per camera. Everything after
        /// AsEnumerable runs in memory, because it calls Utility helpers and string parsing that
        /// the provider cannot translate.
        /// </summary>
        public List<GlobalVerificationViewModel> GetVerificationSLARawData()
        {
            List<GlobalVerificationViewModel> g = new List<GlobalVerificationViewModel>();

            // Heartbeats after this fixed cut-off are used for the online flag; at or before it
            // the flag is taken from the camera row instead.
            DateTime Year2000 = new DateTime(2000, 1, 1);

            // A private context is opened and disposed per call, so nothing here shares the
            // repository's DataContext or its entities.
            using (var dbContext = new TormeToContext())
            {
                // Null or empty text columns become "" in the projection; the time-zone offset
                // defaults to "tmz+0" so the Substring(3) parse below always finds its prefix.
                var counterHCList = dbContext.CounterHealthCheck.Select(counterCameraHC => new CounterHealthCheckViewModel
                {
                    CounterVerifiedDateTime = counterCameraHC.CounterVerifiedDateTime,
                    ReverifyDateTime = counterCameraHC.ReverifyDateTime,
                    AllocationDateTime = counterCameraHC.AllocationDateTime,
                    IsVerified = counterCameraHC.IsVerified,
                    LastHeartBeatDateTime = counterCameraHC.LastHeartBeatDateTime,
                    CounterCameraType = counterCameraHC.CounterCameraType == null || counterCameraHC.CounterCameraType == "" ? "" : counterCameraHC.CounterCameraType,
                    Verification_Tuner = counterCameraHC.Verification_Tuner == null || counterCameraHC.Verification_Tuner == "" ? "" : counterCameraHC.Verification_Tuner,
                    IsCounterDisabled = counterCameraHC.IsCounterDisabled,
                    CounterTimeZoneOffset = counterCameraHC.CounterTimeZoneOffset == null || counterCameraHC.CounterTimeZoneOffset == "" ? "tmz+0" : counterCameraHC.CounterTimeZoneOffset,
                    ReverifyStartTimestamp = counterCameraHC.ReverifyStartTimestamp,
                    Reverify = counterCameraHC.Reverify == null || counterCameraHC.Reverify == "" ? "" : counterCameraHC.Reverify,
                    Serial = counterCameraHC.Serial,
                    Verification_ProblemStatement = counterCameraHC.Verification_ProblemStatement,
                    CompanyCode = counterCameraHC.CompanyCode,
                    ParamLastUpdatedTimestamp = counterCameraHC.ParamLastUpdatedTimestamp,
                    CounterParamStatus = counterCameraHC.CounterParamStatus
                });
                // Only Action and Serial are read from the camera table; Action becomes "" when
                // null or empty.
                var cameraList = dbContext.ffCamera.Select(ffcamera => new FFCameraViewModel
                {
                    Action = ffcamera.Action == null || ffcamera.Action == "" ? "" : ffcamera.Action,
                    Serial = ffcamera.Serial
                });

                // rowUpdatedDatetime is stamped with UTC plus 8 hours when each row is mapped.
                // action becomes "ignore" when the last heartbeat, shifted by the offset after its
                // first three characters, lies more than 60 days before the local now: "tmz+8"
                // parses "+8" and adds 8 hours, "tmz-5" subtracts 5. Otherwise the camera's Action
                // is kept.
                g = counterHCList.Join(
                cameraList,
                cchc => cchc.Serial,
                c => c.Serial,
                (cchc, c) => new CounterHealthCheckCameraViewModel
                {
                    CounterCameraHC = cchc,
                    Camera = c
                }).AsEnumerable().Select(s => new GlobalVerificationViewModel
                {
                    rowUpdatedDatetime = DateTime.UtcNow.AddHours(8),
                    counterCertifiedDatetime = s.CounterCameraHC.CounterVerifiedDateTime,
                    reverifyDatetime = s.CounterCameraHC.ReverifyDateTime,
                    allocationDatetime = s.CounterCameraHC.AllocationDateTime,
                    isVerified = s.CounterCameraHC.IsVerified,
                    isOnline = s.CounterCameraHC.LastHeartBeatDateTime > Year2000 ? Utility.IsCounterOnline(Utility.ConvertToTimestamp(s.CounterCameraHC.LastHeartBeatDateTime), 1440) : Utility.IsCounterOnline(s.Camera.LastHeartBeat, 0),
                    counterCameraType = s.CounterCameraHC.CounterCameraType,
                    verificationTuner = s.CounterCameraHC.Verification_Tuner,
                    isCounterDisabled = s.CounterCameraHC.IsCounterDisabled,
                    action = ((DateTime.Now - s.CounterCameraHC.LastHeartBeatDateTime.AddHours(Convert.ToDouble(s.CounterCameraHC.CounterTimeZoneOffset.Substring(3)))).TotalDays) > 60 ? "ignore" : s.Camera.Action,
                    reverifyStartTimestamp = s.CounterCameraHC.ReverifyStartTimestamp,
                    reverify = s.CounterCameraHC.Reverify,
                    Verification_ProblemStatement = s.CounterCameraHC.Verification_ProblemStatement,
                    companyCode = s.CounterCameraHC.CompanyCode,
                    ParamLastUpdatedTimestamp = s.CounterCameraHC.ParamLastUpdatedTimestamp,
                    CounterParamStatus = s.CounterCameraHC.CounterParamStatus,
                    serial = s.CounterCameraHC.Serial
                }).ToList();
            }
            return g;
        }
        /// <summary>
        /// Counts, per tuner, the counters verified inside the last seven days. The window start is
        /// computed in SQL as GETUTCDATE minus its own hour value, then minus seven days; at 14:35
        /// UTC that is 00:35 UTC seven days earlier. A counter counts only if its reverify time is
        /// before both its verification and that start, so counters reverified within the window
        /// are not counted here.
        /// </summary>
        public List<tunerVerifiedViewModel> GetVerifiedLast7Days()
        {
            List<tunerVerifiedViewModel> v = new List<tunerVerifiedViewModel>();
            using (var dbContext = new TormeToContext())
            {
                var counterHCList = dbContext.CounterHealthCheck;

                // The whole query, grouping and counting included, is translated to SQL; the
                // SqlFunctions calls only work there and cannot run in memory.
                v = (from counterCameraHC in counterHCList
                     where counterCameraHC.CounterVerifiedDateTime > (DateTime)SqlFunctions.DateAdd("day", -7, System.Data.Entity.SqlServer.SqlFunctions.DateAdd("hour", -(System.Data.Entity.SqlServer.SqlFunctions.DatePart("hour", SqlFunctions.GetUtcDate())), System.Data.Entity.SqlServer.SqlFunctions.GetUtcDate())) &&
                     counterCameraHC.ReverifyDateTime < counterCameraHC.CounterVerifiedDateTime &&
                     counterCameraHC.ReverifyDateTime < (DateTime)SqlFunctions.DateAdd("day", -7, System.Data.Entity.SqlServer.SqlFunctions.DateAdd("hour", -(System.Data.Entity.SqlServer.SqlFunctions.DatePart("hour", SqlFunctions.GetUtcDate())), System.Data.Entity.SqlServer.SqlFunctions.GetUtcDate())) &&
                     counterCameraHC.Verification_Tuner != ""
                     group counterCameraHC.CounterVerifiedDateTime by counterCameraHC.Verification_Tuner into g
                     select new tunerVerifiedViewModel
                     {
                         // Only name and verified are filled; reverified keeps its default.
                         name = g.Key == null || g.Key == "" ? "" : g.Key,
                         verified = g.Count(),
                     }).ToList();

            }
            return v;
        }
        /// <summary>
        /// Per-tuner count of counters whose ReverifyDateTime falls after the same seven-day window
        /// start as GetVerifiedLast7Days. It fills reverified and leaves verified at its default.
        /// </summary>
        public List<tunerVerifiedViewModel> GetReverifiedLast7Days()
        {
            List<tunerVerifiedViewModel> reverified = new List<tunerVerifiedViewModel>();
            using (var dbContext = new TormeToContext())
            {
                var counterHCList = dbContext.CounterHealthCheck;


                reverified = (from counterCameraHC in counterHCList
                              where counterCameraHC.ReverifyDateTime > (DateTime)SqlFunctions.DateAdd("day", -7, System.Data.Entity.SqlServer.SqlFunctions.DateAdd("hour", -(System.Data.Entity.SqlServer.SqlFunctions.DatePart("hour", SqlFunctions.GetUtcDate())), System.Data.Entity.SqlServer.SqlFunctions.GetUtcDate())) &&
                              counterCameraHC.Verification_Tuner != ""
                              group counterCameraHC.ReverifyDateTime by counterCameraHC.Verification_Tuner into g
                              select new tunerVerifiedViewModel
                              {
                                  name = g.Key == null || g.Key == "" ? "" : g.Key,
                                  reverified = g.Count(),
                              }).ToList();

            }
            return reverified;
        }
        /// <summary>
        /// Joined counter and camera data for enabled counters of two camera types that have a
        /// tuner and do not carry the excluded company code. The filter and the join run in SQL;
        /// the online flag and action are computed in memory with the same rules as
        /// GetVerificationSLARawData.
        /// </summary>
        public List<GlobalVerificationViewModel> GetUncertifiedCounter()
        {
            DateTime Year2000 = new DateTime(2000, 1, 1);

            List<GlobalVerificationViewModel> g = new List<GlobalVerificationViewModel>();

            using (var dbContext = new TormeToContext())
            {
                var counterHCList = dbContext.CounterHealthCheck.Where(counterCameraHC => counterCameraHC.CompanyCode != "RMA1234" && counterCameraHC.Verification_Tuner != null && counterCameraHC.Verification_Tuner != "" && (counterCameraHC.CounterCameraType == "3DPi" || counterCameraHC.CounterCameraType == "3DMax") && counterCameraHC.IsCounterDisabled == false).Select(counterCameraHC => new CounterHealthCheckViewModel
                {
                    CompanyCode = counterCameraHC.CompanyCode,
                    IsVerified = counterCameraHC.IsVerified,
                    LastHeartBeatDateTime = counterCameraHC.LastHeartBeatDateTime,
                    Reverify = counterCameraHC.Reverify == null || counterCameraHC.Reverify == "" ? "" : counterCameraHC.Reverify,
                    AllocationDateTime = counterCameraHC.AllocationDateTime,
                    CounterVerifiedDateTime = counterCameraHC.CounterVerifiedDateTime,
                    ReverifyStartTimestamp = counterCameraHC.ReverifyStartTimestamp,
                    Verification_ProblemStatement = counterCameraHC.Verification_ProblemStatement,
                    CounterTimeZoneOffset = counterCameraHC.CounterTimeZoneOffset == null || counterCameraHC.CounterTimeZoneOffset == "" ? "tmz+0" : counterCameraHC.CounterTimeZoneOffset,
                    Serial = counterCameraHC.Serial
                });
                var cameraList = dbContext.ffCamera.Select(ffcamera => new FFCameraViewModel
                {
                    Action = ffcamera.Action == null || ffcamera.Action == "" ? "" : ffcamera.Action,
                    Serial = ffcamera.Serial
                });

                g = counterHCList.Join(
                cameraList,
                cchc => cchc.Serial,
                c => c.Serial,
                (cchc, c) => new CounterHealthCheckCameraViewModel
                {
                    CounterCameraHC = cchc,
                    Camera = c
                }).AsEnumerable().Select(s => new GlobalVerificationViewModel
                {
                    companyCode = s.CounterCameraHC.CompanyCode,
                    isVerified = s.CounterCameraHC.IsVerified,
                    isOnline = s.CounterCameraHC.LastHeartBeatDateTime > Year2000 ? Utility.IsCounterOnline(Utility.ConvertToTimestamp(s.CounterCameraHC.LastHeartBeatDateTime), 1440) : Utility.IsCounterOnline(s.Camera.LastHeartBeat, 0),
                    reverify = s.CounterCameraHC.Reverify,
                    rowUpdatedDatetime = DateTime.UtcNow.AddHours(8),
                    allocationDatetime = s.CounterCameraHC.AllocationDateTime,
                    counterCertifiedDatetime = s.CounterCameraHC.CounterVerifiedDateTime,
                    reverifyStartTimestamp = s.CounterCameraHC.ReverifyStartTimestamp,
                    Verification_ProblemStatement = s.CounterCameraHC.Verification_ProblemStatement,
                    action = ((DateTime.Now - s.CounterCameraHC.LastHeartBeatDateTime.AddHours(Convert.ToDouble(s.CounterCameraHC.CounterTimeZoneOffset.Substring(3)))).TotalDays) > 60 ? "ignore" : s.Camera.Action,
                }).ToList();
            }
            return g;
        }
        /// <summary>
        /// Same filter and join as GetUncertifiedCounter; the output differs only in carrying the
        /// tuner name instead of the company code.
        /// </summary>
        public List<GlobalVerificationViewModel> GetTunersOutstanding()
        {
            DateTime Year2000 = new DateTime(2000, 1, 1);
            List<GlobalVerificationViewModel> z = new List<GlobalVerificationViewModel>();

            using (var dbContext = new TormeToContext())
            {
                var counterHCList = dbContext.CounterHealthCheck.Where(counterCameraHC => counterCameraHC.CompanyCode != "RMA1234" && counterCameraHC.Verification_Tuner != null && counterCameraHC.Verification_Tuner != "" && (counterCameraHC.CounterCameraType == "3DPi" || counterCameraHC.CounterCameraType == "3DMax") && counterCameraHC.IsCounterDisabled == false).Select(counterCameraHC => new CounterHealthCheckViewModel
                {
                    Tuner = counterCameraHC.Verification_Tuner,
                    IsVerified = counterCameraHC.IsVerified,
                    LastHeartBeatDateTime = counterCameraHC.LastHeartBeatDateTime,
                    Reverify = counterCameraHC.Reverify == null || counterCameraHC.Reverify == "" ? "" : counterCameraHC.Reverify,
                    AllocationDateTime = counterCameraHC.AllocationDateTime,
                    CounterVerifiedDateTime = counterCameraHC.CounterVerifiedDateTime,
                    ReverifyStartTimestamp = counterCameraHC.ReverifyStartTimestamp,
                    Verification_ProblemStatement = counterCameraHC.Verification_ProblemStatement,
                    CounterTimeZoneOffset = counterCameraHC.CounterTimeZoneOffset == null || counterCameraHC.CounterTimeZoneOffset == "" ? "tmz+0" : counterCameraHC.CounterTimeZoneOffset,
                    Serial = counterCameraHC.Serial
                });
                var cameraList = dbContext.ffCamera.Select(ffcamera => new FFCameraViewModel
                {
                    Action = ffcamera.Action == null || ffcamera.Action == "" ? "" : ffcamera.Action,
                    Serial = ffcamera.Serial
                });

                z = counterHCList.Join(
                cameraList,
                cchc => cchc.Serial,
                c => c.Serial,
                (cchc, c) => new CounterHealthCheckCameraViewModel
                {
                    CounterCameraHC = cchc,
                    Camera = c
                }).AsEnumerable().Select(s => new GlobalVerificationViewModel
                {
                    tuner = s.CounterCameraHC.Tuner,
                    isVerified = s.CounterCameraHC.IsVerified,
                    isOnline = s.CounterCameraHC.LastHeartBeatDateTime > Year2000 ? Utility.IsCounterOnline(Utility.ConvertToTimestamp(s.CounterCameraHC.LastHeartBeatDateTime), 1440) : Utility.IsCounterOnline(s.Camera.LastHeartBeat, 0),
                    reverify = s.CounterCameraHC.Reverify,
                    rowUpdatedDatetime = DateTime.UtcNow.AddHours(8),
                    allocationDatetime = s.CounterCameraHC.AllocationDateTime,
                    counterCertifiedDatetime = s.CounterCameraHC.CounterVerifiedDateTime,
                    reverifyStartTimestamp = s.CounterCameraHC.ReverifyStartTimestamp,
                    Verification_ProblemStatement = s.CounterCameraHC.Verification_ProblemStatement,
                    action = ((DateTime.Now - s.CounterCameraHC.LastHeartBeatDateTime.AddHours(Convert.ToDouble(s.CounterCameraHC.CounterTimeZoneOffset.Substring(3)))).TotalDays) > 60 ? "ignore" : s.Camera.Action,
                }).ToList();
            }
            return z;
        }
        /// <summary>
        /// Counts, per day string, the counters that started verification in the last fourteen
        /// days, with the window start computed by the same SQL arithmetic as the seven-day
        /// methods. Both lists are loaded into memory before the join, so every matching counter
        /// and every camera except those with one excluded Action value is read in full.
        /// </summary>
        public List<newVerificationReverificationCounterViewModel> GetNewVerificationCounterLast14Days()
        {
            List<newVerificationReverificationCounterViewModel> v = new List<newVerificationReverificationCounterViewModel>();
            using (var dbContext = new TormeToContext())
            {
                var counterHCList = dbContext.CounterHealthCheck;
                // Rows come newest first; Join keeps that order and GroupBy emits groups in order
                // of first appearance, so the days are listed from the most recent back, provided
                // the date string groups by day.
                var v2 = (from counterCameraHC in counterHCList
                          where counterCameraHC.Verification_StartDateTime > (DateTime)SqlFunctions.DateAdd("day", -14, System.Data.Entity.SqlServer.SqlFunctions.DateAdd("hour", -(System.Data.Entity.SqlServer.SqlFunctions.DatePart("hour", SqlFunctions.GetUtcDate())), System.Data.Entity.SqlServer.SqlFunctions.GetUtcDate())) &&
                          (counterCameraHC.Verification_StartDateTime != null)
                          orderby counterCameraHC.Verification_StartDateTime descending
                          select new CounterHealthCheckViewModel
                          {
                              Serial = counterCameraHC.Serial,
                              Verification_StartDateTime = counterCameraHC.Verification_StartDateTime
                          }).ToList();
                var cameraList = dbContext.ffCamera.Where(c => c.Action != "PassToReseller").Select(c => new FFCameraViewModel
                {
                    Serial = c.Serial,
                    Action = c.Action
                }).ToList();

                // The inner join drops counters whose serial has no remaining camera row and
                // repeats a counter once per matching camera, which adds to that day's count.
                v = v2.Join(
                cameraList,
                cchc => cchc.Serial,
                c => c.Serial,
                (cchc, c) => new CounterHealthCheckCameraViewModel
                {
                    CounterCameraHC = cchc,
                    Camera = c
                }).GroupBy(t1 => Utility.ConvertDateTimeToStringDate(t1.CounterCameraHC.Verification_StartDateTime)).Select(s => new newVerificationReverificationCounterViewModel
                {
                    date = s.Key == null || s.Key == "" ? "" : s.Key,
                    verification = s.Count(),
                }).ToList();
            }
            return v;
        }
        /// <summary>
        /// Per-day counts of reverifications started in the last fourteen days.
        /// ReverifyStartTimestamp is turned into a date in SQL as seconds after the Unix epoch, so
        /// 86400 maps to one day after it. Unlike the verification count, only the counter table is
        /// read, with no camera join.
        /// </summary>
        public List<newVerificationReverificationCounterViewModel> GetNewReverificationCounterLast14Days()
        {
            List<newVerificationReverificationCounterViewModel> v = new List<newVerificationReverificationCounterViewModel>();
            using (var dbContext = new TormeToContext())
            {
                var counterHCList = dbContext.CounterHealthCheck;
                var v2 = (from counterCameraHC in counterHCList
                          where SqlFunctions.DateAdd("second", (double)counterCameraHC.ReverifyStartTimestamp, new DateTime(1970, 01, 01, 0, 0, 0)) > (DateTime)SqlFunctions.DateAdd("day", -14, System.Data.Entity.SqlServer.SqlFunctions.DateAdd("hour", -(System.Data.Entity.SqlServer.SqlFunctions.DatePart("hour", SqlFunctions.GetUtcDate())), System.Data.Entity.SqlServer.SqlFunctions.GetUtcDate()))
                          orderby counterCameraHC.ReverifyStartTimestamp descending
                          select new CounterHealthCheckViewModel
                          {
                              ReverifyStartTimestamp = counterCameraHC.ReverifyStartTimestamp
                          }).ToList();

                // Grouping happens in memory by the string from
                // Utility.ConvertTimestampToStringDate; the descending order from the query
                // carries into the groups, so the newest day comes first.
                v = v2.GroupBy(counterCameraHC => Utility.ConvertTimestampToStringDate(counterCameraHC.ReverifyStartTimestamp)).Select(g => new newVerificationReverificationCounterViewModel
                {
                    date = g.Key == null || g.Key == "" ? "" : g.Key,
                    reverification = g.Count(),
                }).ToList();
            }
            return v;
        }
    }
}
