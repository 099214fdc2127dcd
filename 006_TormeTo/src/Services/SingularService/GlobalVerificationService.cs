/*
 * Builds chart data for a counter verification dashboard and archives uploaded verification ZIP
 * files. Each chart method pulls rows from the counter health-check repository, then filters and
 * groups them in memory with LINQ. It turns day spans into fixed age buckets and returns a
 * ChartViewModel whose categories are the x-axis labels and whose SeriesT entries hold one number
 * per category, in the same order. The SLA graph sends its six filtered lists through
 * categorizedVerificationSLAType, which fills nine-slot series; the customer and tuner charts
 * instead pivot counters through dictionaries keyed by bucket label. Archiving copies a ZIP into a
 * per-serial, per-minute folder after two path containment checks, then records it through the
 * archive service.
 */
using Itenso.TimePeriod;
using log4net;
using Microsoft.Web.Administration;
using Microsoft.Win32;
using MongoDB.Bson;
using MongoDB.Driver;
using Newtonsoft.Json;
using QRCoder;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Holds no state apart from the two injected dependencies. Each chart method fetches fresh
    /// rows from the repository on every call, and nothing is cached between calls.
    /// </summary>
    public class GlobalVerificationService : IGlobalVerificationService
    {
        /// <summary>
        /// Source of all raw rows for the charts; each chart method calls one or two of its query
        /// methods and works only on the lists they return.
        /// </summary>
        private readonly ICounterHealthCheckRepository ffCounterHealthCheckRepository;
        /// <summary>
        /// Used only by ArchiveVerificationFiles, to persist the metadata record after the ZIP has
        /// been copied.
        /// </summary>
        private readonly ICounterParamArchiveService counterParamArchiveService;
        /// <summary>
        /// Dependencies are stored as given with no null check, so a null repository surfaces only
        /// when a chart method first calls it.
        /// </summary>
        public GlobalVerificationService
          (
          ICounterHealthCheckRepository ffCounterHealthCheckRepository,
          ICounterParamArchiveService counterParamArchiveService
          )

        {

            this.ffCounterHealthCheckRepository = ffCounterHealthCheckRepository;
            this.counterParamArchiveService = counterParamArchiveService;

        }

        /// <summary>
        /// Produces a chart of nine categories (six age buckets plus three special states) with six
        /// series, one per verification state. All six LINQ queries read the same repository list,
        /// and each builds VerificationTypeViewModel rows carrying a day count;
        /// categorizedVerificationSLAType then tallies those rows into the matching series.
        /// </summary>
        public ChartViewModel GetVerificationSLAGraph()
        {
            List<GlobalVerificationViewModel> verificationRawData = new List<GlobalVerificationViewModel>();

            verificationRawData = ffCounterHealthCheckRepository.GetVerificationSLARawData();

            // A row counts as recently verified when certification falls after midnight UTC seven
            // days ago and its reverifyDatetime is before that cutoff. Days is certification minus
            // allocation via TimeSpan.Days, which truncates: allocated at 10:00 and certified four
            // days later at 09:00 gives 3 days 23 hours, so 3, which lands in "Within 3 days".
            // Action and problem text are set empty, so the helper sends these rows straight to
            // the age buckets.
            List<VerificationTypeViewModel> verifiedData = (from w in verificationRawData
                                                            where w.counterCertifiedDatetime > DateTime.UtcNow.Date.AddDays(-7)
                                                            && w.reverifyDatetime < DateTime.UtcNow.Date.AddDays(-7)
                                                            select new VerificationTypeViewModel()
                                                            {
                                                                type = "Verified",
                                                                numberOfDays = (w.counterCertifiedDatetime - w.allocationDatetime).Days,
                                                                Verification_ProblemStatement = "",
                                                                companyCode = w.companyCode,
                                                                action = "",
                                                                serial = w.serial,
                                                                isOnline = w.isOnline
                                                            }).ToList();

            // The two cutoff tests on reverifyDatetime are strict opposites, so a row never sits
            // in both the verified and re-verified lists, and a reverifyDatetime exactly at the
            // cutoff lands in neither. Duration runs from the converted reverifyStartTimestamp to
            // reverifyDatetime.
            List<VerificationTypeViewModel> reVerifiedData = (from w in verificationRawData
                                                              where w.reverifyDatetime > DateTime.UtcNow.Date.AddDays(-7)
                                                              select new VerificationTypeViewModel()
                                                              {
                                                                  type = "Re-verified",
                                                                  numberOfDays = (w.reverifyDatetime - Utility.ConvertToDateTime(w.reverifyStartTimestamp)).Days,
                                                                  Verification_ProblemStatement = "",
                                                                  companyCode = w.companyCode,
                                                                  action = "",
                                                                  serial = w.serial,
                                                                  isOnline = w.isOnline
                                                              }).ToList();

            // A first verification still in progress passes these tests: not flagged for reverify,
            // allocation not equal to the constant date, not verified, camera type exactly 3DPi or
            // 3DMax, a tuner assigned and the counter not disabled. An empty or null
            // CounterParamStatus counts as not uploaded, so such rows stay in this list. Age runs
            // from allocation to the row's last update, not to now. reverify and counterCameraType
            // are called with Equals directly, so they must be non-null.
            List<VerificationTypeViewModel> isVerifyingData = (from w in verificationRawData
                                                               where !w.reverify.Equals("1") && w.allocationDatetime != new DateTime(1900, 1, 1)
                                                               && !w.isVerified
                                                               && (w.CounterParamStatus.IsNotNullOrEmpty() ? !w.CounterParamStatus.Contains("Uploaded") : true)
                                                               && (w.counterCameraType.Equals("3DPi") || w.counterCameraType.Equals("3DMax"))
                                                               && (w.verificationTuner.IsNotNullOrEmpty()) && !w.isCounterDisabled
                                                               select new VerificationTypeViewModel()
                                                               {
                                                                   type = "Verifying",
                                                                   numberOfDays = (w.rowUpdatedDatetime - w.allocationDatetime).Days,
                                                                   Verification_ProblemStatement = w.Verification_ProblemStatement,
                                                                   companyCode = w.companyCode,
                                                                   action = w.action,
                                                                   serial = w.serial,
                                                                   isOnline = w.isOnline
                                                               }).ToList();

            // A reverification in progress needs reverify "1", no uploaded parameters (empty
            // status again counts as not uploaded), certification after the constant date, an
            // assigned tuner and an enabled counter. There is no camera-type or isVerified test
            // here. Age is last update minus the converted reverify start.
            List<VerificationTypeViewModel> isReverifyingData = (from w in verificationRawData
                                                                 where w.reverify.Equals("1")
                                                                  && (w.CounterParamStatus.IsNotNullOrEmpty() ? !w.CounterParamStatus.Contains("Uploaded") : true)
                                                                 && w.counterCertifiedDatetime > new DateTime(1900, 1, 1)
                                                                 && (w.verificationTuner.IsNotNullOrEmpty()) && !w.isCounterDisabled
                                                                 select new VerificationTypeViewModel()
                                                                 {
                                                                     type = "Re-verifying",
                                                                     numberOfDays = (w.rowUpdatedDatetime - Utility.ConvertToDateTime(w.reverifyStartTimestamp)).Days,
                                                                     Verification_ProblemStatement = w.Verification_ProblemStatement,
                                                                     companyCode = w.companyCode,
                                                                     action = w.action,
                                                                     serial = w.serial,
                                                                     isOnline = w.isOnline
                                                                 }).ToList();

            // Mirrors the verifying query with the status test inverted: CounterParamStatus must
            // contain "Uploaded" (empty now excludes the row), and the converted
            // ParamLastUpdatedTimestamp must be later than allocation. A row that meets the shared
            // conditions therefore goes to exactly one of the two verifying lists. If it is
            // uploaded but its parameters were updated no later than allocation, it goes to
            // neither.
            List<VerificationTypeViewModel> uploadedParamAndIsVerifyingData = (from w in verificationRawData
                                                                               where !w.reverify.Equals("1") && w.allocationDatetime != new DateTime(1900, 1, 1)
                                                                               && !w.isVerified
                                                                               && (w.CounterParamStatus.IsNotNullOrEmpty() ? w.CounterParamStatus.Contains("Uploaded") : false)
                                                                               && Utility.ConvertToDateTime(w.ParamLastUpdatedTimestamp) > w.allocationDatetime
                                                                               && (w.counterCameraType.Equals("3DPi") || w.counterCameraType.Equals("3DMax"))
                                                                               && (w.verificationTuner.IsNotNullOrEmpty()) && !w.isCounterDisabled
                                                                               select new VerificationTypeViewModel()
                                                                               {
                                                                                   type = "Uploaded Param (Verifying)",
                                                                                   numberOfDays = (w.rowUpdatedDatetime - w.allocationDatetime).Days,
                                                                                   Verification_ProblemStatement = w.Verification_ProblemStatement,
                                                                                   companyCode = w.companyCode,
                                                                                   action = w.action,
                                                                                   serial = w.serial,
                                                                                   isOnline = w.isOnline
                                                                               }).ToList();

            // Reverifying counterpart of the uploaded query. It compares the raw
            // ParamLastUpdatedTimestamp and reverifyStartTimestamp values directly, before any
            // conversion, while the day count still converts reverifyStartTimestamp with
            // Utility.ConvertToDateTime.
            List<VerificationTypeViewModel> uploadedParamAndIsReverifyingdData = (from w in verificationRawData
                                                                                  where w.reverify.Equals("1")
                                                                                   && (w.CounterParamStatus.IsNotNullOrEmpty() ? w.CounterParamStatus.Contains("Uploaded") : false)
                                                                                   && w.ParamLastUpdatedTimestamp > w.reverifyStartTimestamp
                                                                                  && w.counterCertifiedDatetime > new DateTime(1900, 1, 1)
                                                                                  && (w.verificationTuner.IsNotNullOrEmpty())
                                                                                  select new VerificationTypeViewModel()
                                                                                  {
                                                                                      type = "Uploaded Param (Re-verifying)",
                                                                                      numberOfDays = (w.rowUpdatedDatetime - Utility.ConvertToDateTime(w.reverifyStartTimestamp)).Days,
                                                                                      Verification_ProblemStatement = w.Verification_ProblemStatement,
                                                                                      companyCode = w.companyCode,
                                                                                      action = w.action,
                                                                                      serial = w.serial,
                                                                                      isOnline = w.isOnline
                                                                                  }).ToList();

            // Each series starts with nine zeros and nine null strings, one slot per entry of the
            // categories list built below. The helper indexes these slots by number, so the slot
            // count must stay in step with that list.
            SeriesVM<int> verifiedPerCategory = new SeriesVM<int>()
            {
                name = "Verified",
                data = new List<int>(new int[9]),
                serialList = new List<string>(new string[9])
            };

            SeriesVM<int> reverifiedPerCategory = new SeriesVM<int>()
            {
                name = "Re-verified",
                data = new List<int>(new int[9]),
                serialList = new List<string>(new string[9])
            };

            SeriesVM<int> isverifyingPerCategory = new SeriesVM<int>()
            {
                name = "Verifying",
                data = new List<int>(new int[9]),
                serialList = new List<string>(new string[9])
            };

            SeriesVM<int> isreVerifyingPerCategory = new SeriesVM<int>()
            {
                name = "Re-verifying",
                data = new List<int>(new int[9]),
                serialList = new List<string>(new string[9])
            };

            SeriesVM<int> uploadedVerifyingparamPerCategory = new SeriesVM<int>()
            {
                name = "Uploaded Param (Verifying)",
                data = new List<int>(new int[9]),
                serialList = new List<string>(new string[9])
            };

            SeriesVM<int> uploadedReverifyingparamPerCategory = new SeriesVM<int>()
            {
                name = "Uploaded Param (Re-verifying)",
                data = new List<int>(new int[9]),
                serialList = new List<string>(new string[9])
            };

            // Each call fills only its own series, and no list or series is shared between calls,
            // so their order does not affect the counts.
            categorizedVerificationSLAType(ref verifiedPerCategory, verifiedData);
            categorizedVerificationSLAType(ref reverifiedPerCategory, reVerifiedData);
            categorizedVerificationSLAType(ref isverifyingPerCategory, isVerifyingData);
            categorizedVerificationSLAType(ref isreVerifyingPerCategory, isReverifyingData);
            categorizedVerificationSLAType(ref uploadedVerifyingparamPerCategory, uploadedParamAndIsVerifyingData);
            categorizedVerificationSLAType(ref uploadedReverifyingparamPerCategory, uploadedParamAndIsReverifyingdData);


            // Label order is the contract with categorizedVerificationSLAType: indices 0 to 5 are
            // the age buckets, 6 is problem-flagged, 7 is PassToReseller, and 8 covers ignore and
            // noneedverify.
            ChartViewModel vm = new ChartViewModel()
            {
                categories = new List<string>() { "Within 3 days", "4 days - 7 days", "8 days - 14 days", "15 days - 30 days", "31 days - 60 days", "More than 60 days","Difficult to Tune","Pass to Reseller","On Hold / No Need Verify" }

            };

            // Series are added in a fixed order, which sets their order in the returned chart.
            vm.SeriesT.Add(verifiedPerCategory);
            vm.SeriesT.Add(reverifiedPerCategory);
            vm.SeriesT.Add(isverifyingPerCategory);
            vm.SeriesT.Add(isreVerifyingPerCategory);
            vm.SeriesT.Add(uploadedVerifyingparamPerCategory);
            vm.SeriesT.Add(uploadedReverifyingparamPerCategory);

            return vm;



        }

        /// <summary>
        /// Per-tuner chart of completed work. The verified and reverified lists are concatenated,
        /// grouped by tuner name, and reduced with Max for each count. When a tuner appears in both
        /// lists, Max merges the two rows: {verified 5, reverified 0} and {verified 0, reverified
        /// 2} give 5 and 2, provided each list leaves its other count at zero.
        /// </summary>
        public ChartViewModel GetCompletedVerificationLast7Days()
        {
            List<tunerVerifiedViewModel> verifiedrows = new List<tunerVerifiedViewModel>();
            List<tunerVerifiedViewModel> reverifiedrows = new List<tunerVerifiedViewModel>();
            List<tunerVerifiedViewModel> tuners = new List<tunerVerifiedViewModel>();

            verifiedrows = ffCounterHealthCheckRepository.GetVerifiedLast7Days();

            reverifiedrows = ffCounterHealthCheckRepository.GetReverifiedLast7Days();

            // Sorting by verified plus reverified puts the busiest tuner first; ties keep grouping
            // order because OrderByDescending is a stable sort.
            tuners = (from r in verifiedrows.Concat(reverifiedrows)
                      group r by r.name into groupedList
                      select new tunerVerifiedViewModel
                      {
                          name = groupedList.Key,
                          verified = groupedList.Select(s => s.verified).Max(),
                          reverified = groupedList.Select(s => s.reverified).Max()
                      }).OrderByDescending(o => o.verified + o.reverified).ToList();




            var verifiedSerie = new SeriesVM<int>();
            verifiedSerie.name = "Verified";
            verifiedSerie.data = new List<int>();

            var reverifiedSerie = new SeriesVM<int>();
            reverifiedSerie.name = "Re-verified";
            reverifiedSerie.data = new List<int>();


            // Both series are filled in one pass over the sorted tuners, so data index i in each
            // series lines up with categories index i set below.
            foreach (var row in tuners)
            {
                verifiedSerie.data.Add(row.verified);
                reverifiedSerie.data.Add(row.reverified);

            }

            var vm = new ChartViewModel();
            vm.categories = tuners.Select(s => s.name).ToList();
            vm.SeriesT.Add(verifiedSerie);
            vm.SeriesT.Add(reverifiedSerie);

            return vm;
        }

        /// <summary>
        /// Ranks customers by outstanding counters and splits each customer's counters into age
        /// buckets. The result has one series per bucket label, with one count per customer.
        /// </summary>
        public ChartViewModel GetUncertifiedCountersByCustomer()
        {

            List<GlobalVerificationViewModel> verificationResult = new List<GlobalVerificationViewModel>();

            verificationResult = ffCounterHealthCheckRepository.GetUncertifiedCounter();

            // Keeps online counters that are unverified or flagged for reverify, have no real
            // problem statement (empty or the "- Problem -" placeholder) and have no action. It
            // groups them by companyCode and keeps the ten largest groups; equal counts keep
            // grouping order because orderby is stable.
            var companyCounterGrouped = (from w in verificationResult
                                         where
                                         ((!w.isVerified || w.reverify.Equals("1")) && w.isOnline
                                         && (w.Verification_ProblemStatement.IsNullOrEmpty() || w.Verification_ProblemStatement.Equals("- Problem -")) && w.action.IsNullOrEmpty())
                                         group w by (w.companyCode) into g
                                         select new
                                         {
                                             companyCode = g.Key,
                                             counter = g.ToList()
                                         }
                                         into g1
                                         orderby g1.counter.Count() descending
                                         select g1).Take(10).ToList();

            //Key = series_name, Value = count per customer
            Dictionary<string, List<int>> numberOfDaysPerCompany = new Dictionary<string, List<int>>();

            // Customer order here follows companyCounterGrouped, and the counting loop below
            // relies on that by using the same index for both.
            List<string> customerList = new List<string>();

            // totalCompany sets the length of every bucket list. Each series therefore has one
            // slot per customer, with zeros where a customer has no counter in that bucket.
            var totalCompany = companyCounterGrouped.Count();

            foreach (var company in companyCounterGrouped)
            {
                customerList.Add(company.companyCode);

                // Day counts are written in place onto the repository rows. For a first
                // verification the count is last update minus allocation. Otherwise, a reverifying
                // counter certified after the constant date uses last update minus the converted
                // reverify start. If neither holds, numberOfDays keeps whatever the row already
                // carried. Example: 10 fails the 3 and 7 tests and lands in "8 days - 14 days"; a
                // negative span lands in "Within 3 days".
                company.counter.ForEach(c =>
                {
                    if (c.allocationDatetime != new DateTime(1900, 1, 1) && !c.isVerified)
                    {
                        c.numberOfDays = (c.rowUpdatedDatetime - c.allocationDatetime).Days;
                    }
                    else if (c.reverify.Equals("1") && c.counterCertifiedDatetime > new DateTime(1900, 1, 1))
                    {
                        c.numberOfDays = (c.rowUpdatedDatetime - Utility.ConvertToDateTime(c.reverifyStartTimestamp)).Days;
                    }

                    if (c.numberOfDays <= 3)
                    {
                        c.numberOfDaysString = "Within 3 days";
                    }
                    else if (c.numberOfDays <= 7)
                    {
                        c.numberOfDaysString = "4 days - 7 days";
                    }
                    else if (c.numberOfDays <= 14)
                    {
                        c.numberOfDaysString = "8 days - 14 days";
                    }
                    else if (c.numberOfDays <= 30)
                    {
                        c.numberOfDaysString = "15 days - 30 days";
                    }
                    else if (c.numberOfDays <= 60)
                    {
                        c.numberOfDaysString = "31 days - 60 days";
                    }
                    else
                    {
                        c.numberOfDaysString = "More than 60 days";
                    }

                });

                // Sorting by age descending makes this customer's oldest bucket the first one
                // registered. A key already seen for an earlier customer keeps its earlier place
                // in the dictionary.
                List<GlobalVerificationViewModel> listCounterWithNumberOfDays = company.counter.OrderByDescending(o => o.numberOfDays).ToList();

                listCounterWithNumberOfDays.ForEach(c =>
                {


                    // The ContainsKey guard stops Dictionary.Add from throwing a duplicate-key
                    // exception when several counters share a bucket.
                    if (!numberOfDaysPerCompany.ContainsKey(c.numberOfDaysString))
                    {
                        numberOfDaysPerCompany.Add(c.numberOfDaysString, new List<int>(new int[totalCompany]));
                    }
                });


            }

            // Counting starts only after every counter's label has been registered by the previous
            // loop, so the indexer never misses a key. companyIndex is also the position in
            // customerList: a 10-day counter of the third customer increments
            // numberOfDaysPerCompany["8 days - 14 days"][2].
            for (int companyIndex = 0; companyIndex < totalCompany; companyIndex++)
            {
                companyCounterGrouped[companyIndex].counter.ForEach(c =>
                {
                    numberOfDaysPerCompany[c.numberOfDaysString][companyIndex]++;
                });
            }

            var vm = new ChartViewModel();
            vm.categories = customerList;

            // One series is emitted per bucket label found, in dictionary enumeration order. A
            // bucket with no counters for any of the top customers produces no series.
            foreach (KeyValuePair<string, List<int>> row in numberOfDaysPerCompany)
            {
                SeriesVM<int> serie = new SeriesVM<int>();
                serie.name = row.Key;
                serie.data = row.Value;
                vm.SeriesT.Add(serie);
            }



            return vm;
        }

        /// <summary>
        /// Per-tuner outstanding chart with two stacks. First-verification counters are bucketed by
        /// numberOfDays under labels ending "(V)", and reverification counters by numberOfDays1
        /// under labels ending "(RV)". Both come from one repository list split into two groupings
        /// by tuner.
        /// </summary>
        public ChartViewModel GetTunersOutstanding()
        {
            List<GlobalVerificationViewModel> verificationResult = new List<GlobalVerificationViewModel>();

            verificationResult = ffCounterHealthCheckRepository.GetTunersOutstanding();

            // The verifying group takes online, unverified counters with no real problem statement
            // and no action. A counter that also has reverify "1" passes the reverifying filter
            // below too, so it can be counted in both stacks.
            var verifyingGroup = (from w in verificationResult
                                  where
                                  (!w.isVerified && w.isOnline
                                  && (w.Verification_ProblemStatement.IsNullOrEmpty() || w.Verification_ProblemStatement.Equals("- Problem -")) && w.action.IsNullOrEmpty())
                                  group w by (w.tuner) into g
                                  select new
                                  {
                                      tuner = g.Key,
                                      counter = g.ToList()
                                  }
                                       into g1
                                  orderby g1.counter.Count() descending
                                  select g1).ToList();

            var reverifyingGroup = (from w in verificationResult
                                    where
                                    (w.reverify.Equals("1") && w.isOnline
                                    && (w.Verification_ProblemStatement.IsNullOrEmpty() || w.Verification_ProblemStatement.Equals("- Problem -")) && w.action.IsNullOrEmpty())
                                    group w by (w.tuner) into g
                                    select new
                                    {
                                        tuner = g.Key,
                                        counter1 = g.ToList()
                                    }
                                        into g1
                                    orderby g1.counter1.Count() descending
                                    select g1).ToList();

            // Left join from the verifying groups: every tuner with at least one verifying counter
            // becomes a category, with an empty reverifying list when it has none. A tuner that
            // only has reverifying counters produces no category. Ordering by the sum of both
            // counts puts the busiest tuner first.
            var graphData = (from verifying in verifyingGroup
                             join reverifying in reverifyingGroup on verifying.tuner equals reverifying.tuner into verifyReveryJoin
                             from vr in verifyReveryJoin.DefaultIfEmpty()
                             select new { verifying = verifying.counter, reverifying = vr != null ? vr.counter1 : new List<GlobalVerificationViewModel>(), tuner = verifying.tuner } into o
                             orderby o.verifying.Count() + o.reverifying.Count() descending
                             select o).ToList();

            //Key = numberOfDays, Value = count per tuner
            Dictionary<string, List<int>> numberOfDayPerTuner = new Dictionary<string, List<int>>();
            Dictionary<string, List<int>> numberOfDayPerTuner1 = new Dictionary<string, List<int>>();


            List<string> tunerList = new List<string>();

            List<string> tunerList1 = new List<string>();

            // totalTuner sets the list length in both dictionaries, keeping every series aligned
            // with tunerList.
            var totalTuner = graphData.Count();

            foreach (var counterPerTuner in graphData)
            {
                tunerList.Add(counterPerTuner.tuner);

                // Both day counts and both labels are computed for every verifying counter, but
                // only the "(V)" label from this list is used. Each day count is assigned only in
                // its own branch, so a counter that takes the other branch, or neither, is
                // bucketed by the value that field already held.
                counterPerTuner.verifying.ForEach(c =>
                {

                    if (c.allocationDatetime != new DateTime(1900, 1, 1) && !c.isVerified)
                    {
                        c.numberOfDays = (c.rowUpdatedDatetime - c.allocationDatetime).Days;
                    }
                    else if (c.reverify.Equals("1") && c.counterCertifiedDatetime > new DateTime(1900, 1, 1))
                    {
                        c.numberOfDays1 = (c.rowUpdatedDatetime - Utility.ConvertToDateTime(c.reverifyStartTimestamp)).Days;
                    }

                    if (c.numberOfDays <= 3)
                    {
                        c.numberOfDaysString = "Within 3 days (V)";
                    }
                    else if (c.numberOfDays <= 7)
                    {
                        c.numberOfDaysString = "4 days - 7 days (V)";
                    }
                    else if (c.numberOfDays <= 14)
                    {
                        c.numberOfDaysString = "8 days - 14 days (V)";
                    }
                    else if (c.numberOfDays <= 30)
                    {
                        c.numberOfDaysString = "15 days - 30 days (V)";
                    }
                    else if (c.numberOfDays <= 60)
                    {
                        c.numberOfDaysString = "31 days - 60 days (V)";
                    }
                    else
                    {
                        c.numberOfDaysString = "More than 60 days (V)";
                    }


                    if (c.numberOfDays1 <= 3)
                    {
                        c.numberOfDaysString1 = "Within 3 days (RV)";
                    }
                    else if (c.numberOfDays1 <= 7)
                    {
                        c.numberOfDaysString1 = "4 days - 7 days (RV)";
                    }
                    else if (c.numberOfDays1 <= 14)
                    {
                        c.numberOfDaysString1 = "8 days - 14 days (RV)";
                    }
                    else if (c.numberOfDays1 <= 30)
                    {
                        c.numberOfDaysString1 = "15 days - 30 days (RV)";
                    }
                    else if (c.numberOfDays1 <= 60)
                    {
                        c.numberOfDaysString1 = "31 days - 60 days (RV)";
                    }
                    else
                    {
                        c.numberOfDaysString1 = "More than 60 days (RV)";
                    }
                });

                // The descending sort on the summed day counts decides which "(V)" label this
                // tuner registers first. Each new key gets a zeroed list of totalTuner slots in
                // numberOfDayPerTuner.
                List<GlobalVerificationViewModel> listVerifyingCounterWithNumberOfDays = counterPerTuner.verifying.OrderByDescending(o => o.numberOfDays + o.numberOfDays1).ToList();


                listVerifyingCounterWithNumberOfDays.ForEach(c =>
                {
                    if (!numberOfDayPerTuner.ContainsKey(c.numberOfDaysString))
                    {
                        numberOfDayPerTuner.Add(c.numberOfDaysString, new List<int>(new int[totalTuner]));

                    }
                });

                // Same computation for the reverifying counters. Here only the "(RV)" label from
                // numberOfDaysString1 is used, both to register keys and to count.
                counterPerTuner.reverifying.ForEach(c =>
                {

                    if (c.allocationDatetime != new DateTime(1900, 1, 1) && !c.isVerified)
                    {
                        c.numberOfDays = (c.rowUpdatedDatetime - c.allocationDatetime).Days;
                    }
                    else if (c.reverify.Equals("1") && c.counterCertifiedDatetime > new DateTime(1900, 1, 1))
                    {
                        c.numberOfDays1 = (c.rowUpdatedDatetime - Utility.ConvertToDateTime(c.reverifyStartTimestamp)).Days;
                    }

                    if (c.numberOfDays <= 3)
                    {
                        c.numberOfDaysString = "Within 3 days (V)";
                    }
                    else if (c.numberOfDays <= 7)
                    {
                        c.numberOfDaysString = "4 days - 7 days (V)";
                    }
                    else if (c.numberOfDays <= 14)
                    {
                        c.numberOfDaysString = "8 days - 14 days (V)";
                    }
                    else if (c.numberOfDays <= 30)
                    {
                        c.numberOfDaysString = "15 days - 30 days (V)";
                    }
                    else if (c.numberOfDays <= 60)
                    {
                        c.numberOfDaysString = "31 days - 60 days (V)";
                    }
                    else
                    {
                        c.numberOfDaysString = "More than 60 days (V)";
                    }


                    if (c.numberOfDays1 <= 3)
                    {
                        c.numberOfDaysString1 = "Within 3 days (RV)";
                    }
                    else if (c.numberOfDays1 <= 7)
                    {
                        c.numberOfDaysString1 = "4 days - 7 days (RV)";
                    }
                    else if (c.numberOfDays1 <= 14)
                    {
                        c.numberOfDaysString1 = "8 days - 14 days (RV)";
                    }
                    else if (c.numberOfDays1 <= 30)
                    {
                        c.numberOfDaysString1 = "15 days - 30 days (RV)";
                    }
                    else if (c.numberOfDays1 <= 60)
                    {
                        c.numberOfDaysString1 = "31 days - 60 days (RV)";
                    }
                    else
                    {
                        c.numberOfDaysString1 = "More than 60 days (RV)";
                    }


                });

                // Reverifying counters are sorted by reverification age alone before their "(RV)"
                // keys are registered in numberOfDayPerTuner1.
                List<GlobalVerificationViewModel> listReverifyingCounterWithNumberOfDays = counterPerTuner.reverifying.OrderByDescending(o => o.numberOfDays1).ToList();

                listReverifyingCounterWithNumberOfDays.ForEach(c =>
                {
                    if (!numberOfDayPerTuner1.ContainsKey(c.numberOfDaysString1))
                    {
                        numberOfDayPerTuner1.Add(c.numberOfDaysString1, new List<int>(new int[totalTuner]));
                    }

                });

            }

            // Counts run only after every key exists. tunerIndex matches the position in
            // tunerList, so one 5-day verifying counter in graphData[2] adds 1 to
            // numberOfDayPerTuner["4 days - 7 days (V)"][2].
            for (int tunerIndex = 0; tunerIndex < totalTuner; tunerIndex++)
            {
                graphData[tunerIndex].verifying.ForEach(c =>
                {
                    numberOfDayPerTuner[c.numberOfDaysString][tunerIndex]++;
                });

                graphData[tunerIndex].reverifying.ForEach(c =>
                {
                    numberOfDayPerTuner1[c.numberOfDaysString1][tunerIndex]++;

                });
            }

            var vm = new ChartViewModel();
            vm.categories = tunerList;

            foreach (KeyValuePair<string, List<int>> row in numberOfDayPerTuner)
            {
                SeriesVM<int> serie = new SeriesVM<int>();
                serie.name = row.Key;
                serie.data = row.Value;



                // stack puts these series in the verifying column. Each of the six possible "(V)"
                // labels has its own fixed color, matched by exact label text.
                serie.stack = "verifying";
                serie.categories = row.Key;

                if (serie.name == "Within 3 days (V)") { serie.color = "#ADF6FF"; }
                if (serie.name == "4 days - 7 days (V)") { serie.color = "#76FFA6"; }
                if (serie.name == "8 days - 14 days (V)") { serie.color = "#FFFF7B"; }
                if (serie.name == "15 days - 30 days (V)") { serie.color = "#FFA062"; }
                if (serie.name == "31 days - 60 days (V)") { serie.color = "#FF7062"; }

                if (serie.name == "More than 60 days (V)") { serie.color = "#6D6D6D"; }

                vm.SeriesT.Add(serie);

            }

            foreach (KeyValuePair<string, List<int>> row in numberOfDayPerTuner1)
            {
                SeriesVM<int> serie = new SeriesVM<int>();
                serie.name = row.Key;
                serie.data = row.Value;


                // Reverifying series stack separately under "reverifying" with their own six
                // colors, giving two columns per tuner.
                serie.stack = "reverifying";
                serie.categories = row.Key;

                if (serie.name == "Within 3 days (RV)") { serie.color = "#767CFF"; }
                if (serie.name == "4 days - 7 days (RV)") { serie.color = "#BE79FF"; }
                if (serie.name == "8 days - 14 days (RV)") { serie.color = "#FB7CFF"; }
                if (serie.name == "15 days - 30 days (RV)") { serie.color = "#FF76B8"; }
                if (serie.name == "31 days - 60 days (RV)") { serie.color = "#FF7689"; }

                if (serie.name == "More than 60 days (RV)") { serie.color = "#797979"; }

                vm.SeriesT.Add(serie);

            }



            return vm;
        }

        /// <summary>
        /// Copies an uploaded verification ZIP into CounterParamArchive, then the counter serial,
        /// then a UTC minute folder under Utility.Root(), and records an archive entry through
        /// counterParamArchiveService. Only GeoLocation is read from verificationResult.
        /// </summary>
        public CounterParamArchiveResult ArchiveVerificationFiles(OfflineSimVerificationResultVM verificationResult, string uploadedZIPFilePath, string ZIPFilename, string counterSerial, string counterServiceVersion, string tunerRemarks)
        {
            // One UTC timestamp feeds both the folder name and UploadedDateTime, so the stored
            // record and the folder agree to the minute.
            DateTime currentDateTime = DateTime.UtcNow;
            string dateTimeFolderName = currentDateTime.ToString("yyyy-MM-dd_HH-mm");
            string archiveRootDirectory = Utility.Root() + "CounterParamArchive" + "\\";
            string counterArchiveDirectory = Utility.Root() + "CounterParamArchive" + "\\" + counterSerial + "\\" + dateTimeFolderName + "\\";
            string archiveSaveFilepath = Utility.Root() + "CounterParamArchive" + "\\" + counterSerial + "\\" + dateTimeFolderName + "\\" + ZIPFilename;

            // Both containment checks run before any directory or file is touched. A serial or
            // file name containing ".." or a rooted path that resolves outside the archive root,
            // or outside the counter's folder, returns success = false with nothing written.
            if (!IsInsideFolder(archiveRootDirectory, counterArchiveDirectory) || !IsInsideFolder(counterArchiveDirectory, archiveSaveFilepath))
            {
                return new CounterParamArchiveResult { success = false };
            }

            Utility.CreateMultipleDirectoryIfNotExists(counterArchiveDirectory);

            // File.Copy without the overwrite flag throws IOException if the target exists. That
            // happens when the same ZIP name is archived for the same serial twice within one
            // minute, and the exception propagates before any archive record is created.
            File.Copy(uploadedZIPFilePath, archiveSaveFilepath);

            // The stored path is relative: the minute folder name, a forward slash, then the ZIP
            // name. It leaves out the root and serial, and the serial is kept in its own field.
            string archiveVerificationFilePath = dateTimeFolderName + "/" + ZIPFilename;
            string tunerRemarksStr = tunerRemarks;
            string geoLocation = verificationResult.GeoLocation;

            CounterParamArchive counterParamArchive = new CounterParamArchive
            {
                UploadedDateTime = currentDateTime,
                CounterSerial = counterSerial,
                VerificationFilesPath = archiveVerificationFilePath,
                VerificationRemark = tunerRemarksStr,
                CounterServiceVersion = counterServiceVersion,
                GeoLocation = geoLocation,
            };


            // The record is written only after the copy succeeds. An exception here leaves the
            // copied file on disk with no record.
            counterParamArchiveService.CreateCounterParamArchive(counterParamArchive);

            return new CounterParamArchiveResult { success = true };

        }

        /// <summary>
        /// Both paths are normalised with Path.GetFullPath, which resolves ".." segments, before
        /// comparing. Trailing separators are trimmed from the base and exactly one is added back,
        /// so a base of root\Archive does not accept root\ArchiveOld\f. The comparison ignores
        /// case, and the length test rejects a path equal to the base folder itself.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string fullBase = Path.GetFullPath(baseFolder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase) && fullPath.Length > fullBase.Length;
        }

        /// <summary>
        /// Daily chart of new verification and reverification counters from the repository's 14-day
        /// queries. Both lists are concatenated, grouped by date, merged with Max per field, and
        /// ordered newest date first.
        /// </summary>
        public ChartViewModel GetNewVerificationReverificationCounter()
        {
            List<newVerificationReverificationCounterViewModel> verifiedrows = new List<newVerificationReverificationCounterViewModel>();
            List<newVerificationReverificationCounterViewModel> reverifiedrows = new List<newVerificationReverificationCounterViewModel>();
            List<newVerificationReverificationCounterViewModel> newCounterList = new List<newVerificationReverificationCounterViewModel>();

            verifiedrows = ffCounterHealthCheckRepository.GetNewVerificationCounterLast14Days();

            reverifiedrows = ffCounterHealthCheckRepository.GetNewReverificationCounterLast14Days();

            newCounterList = (from r in verifiedrows.Concat(reverifiedrows)
                      group r by r.date into groupedList
                      select new newVerificationReverificationCounterViewModel
                      {
                          date = groupedList.Key,
                          verification = groupedList.Select(s => s.verification).Max(),
                          reverification = groupedList.Select(s => s.reverification).Max()
                      }).OrderByDescending(o => o.date).ToList();




            var verifySerie = new SeriesVM<int>();
            verifySerie.name = "Verification";
            verifySerie.data = new List<int>();

            var reverifySerie = new SeriesVM<int>();
            reverifySerie.name = "Reverification";
            reverifySerie.data = new List<int>();


            // Series data is appended in newCounterList order, matching the date categories index
            // for index.
            foreach (var row in newCounterList)
            {
                verifySerie.data.Add(row.verification);
                reverifySerie.data.Add(row.reverification);

            }

            var vm = new ChartViewModel();
            vm.categories = newCounterList.Select(s => s.date).ToList();
            vm.SeriesT.Add(verifySerie);
            vm.SeriesT.Add(reverifySerie);

            return vm;
        }


        /// <summary>
        /// Tallies each online row into one of nine slots and appends its serial plus a comma to
        /// the matching serialList slot; offline rows are skipped. Order of precedence: action
        /// PassToReseller goes to slot 7, action ignore or noneedverify to slot 8, a real problem
        /// statement (not empty, not "- Problem -") to slot 6, and only then the age buckets 0 to
        /// 5. The series is changed in place, and the method returns true once the loop ends.
        /// </summary>
        public bool categorizedVerificationSLAType(ref SeriesVM<int> categorizedList, List<VerificationTypeViewModel> verificationTypeViewModels)
        {
            foreach (VerificationTypeViewModel val in verificationTypeViewModels)
            {
                // action and Verification_ProblemStatement are called with Equals directly, so
                // they must be non-null. The verified and re-verified lists set both to the empty
                // string.
                if(val.isOnline){
                    if(val.action.Equals("PassToReseller")){
                        categorizedList.data[7]++;
                        // serialList slots start as null, and string concatenation treats null as
                        // empty. Two rows with serials A and B therefore leave "A,B," with a
                        // trailing comma.
                        categorizedList.serialList[7] += val.serial + ",";
                    }
                    else if(val.action.Equals("ignore") || val.action.Equals("noneedverify")){
                        categorizedList.data[8]++;
                        categorizedList.serialList[8] += val.serial + ",";
                    }
                    else if (val.Verification_ProblemStatement.IsNotNullOrEmpty() && !val.Verification_ProblemStatement.Equals("- Problem -"))
                    {
                        categorizedList.data[6]++;
                        categorizedList.serialList[6] += val.serial + ",";
                    }
                    else
                    {
                        // Bucket limits are inclusive upper bounds: 3 goes to slot 0, 4 and 7 to
                        // slot 1, 8 to slot 2, and 61 to slot 5; negative counts fall into slot 0.
                        if (val.numberOfDays <= 3)
                        {
                            categorizedList.data[0]++;
                            categorizedList.serialList[0] += val.serial + ",";
                        }
                        else if (val.numberOfDays <= 7)
                        {
                            categorizedList.data[1]++;
                            categorizedList.serialList[1] += val.serial + ",";
                        }
                        else if (val.numberOfDays <= 14)
                        {
                            categorizedList.data[2]++;
                            categorizedList.serialList[2] += val.serial + ",";
                        }
                        else if (val.numberOfDays <= 30)
                        {
                            categorizedList.data[3]++;
                            categorizedList.serialList[3] += val.serial + ",";
                        }
                        else if (val.numberOfDays <= 60)
                        {
                            categorizedList.data[4]++;
                            categorizedList.serialList[4] += val.serial + ",";
                        }
                        else
                        {
                            categorizedList.data[5]++;
                            categorizedList.serialList[5] += val.serial + ",";
                        }

                    }

                }
            }

            return true;
        }
    }
}
