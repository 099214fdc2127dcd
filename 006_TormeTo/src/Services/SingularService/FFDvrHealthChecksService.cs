/*
 * Builds a DVR health-check summary from stored FFDVRHC records, with a company-scoped variant
 * that adds a CompanyCode filter. Each GetHealthCheck queries a window that starts N days before
 * today's midnight, where N comes from the HealthCheckDay setting. If that window is empty, it
 * widens the window a day at a time. The rows are then sorted by Name and newest Timestamp,
 * reduced to one entry per device in DVRHealthCheck, and ordered by status rank. GetByName returns
 * a device's full history, newest first, and SaveFFDVRHC commits any pending changes.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using TormeTo.Infrastructure;
using TormeTo.Helper;
using TormeTo.ViewModel;
using TormeTo.Repositories;

namespace TormeTo.Services.SingularService
{
    public class FFDvrHealthChecksService : IFFDvrHealthChecksService
    {
        private readonly IFFDvrHealthChecksRepository FFDvrHealthCheckRepository;
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Read once per AppDomain and parsed on each call with Convert.ToInt32, so a missing
        /// setting gives 0 (window starts at today's midnight) and non-numeric text throws
        /// FormatException.
        /// </summary>
        private static string healthCheckDay = ConfigurationManager.AppSettings["HealthCheckDay"];
        public FFDvrHealthChecksService(IFFDvrHealthChecksRepository FFDvrHealthCheckRepository,
                IUnitOfWork unitOfWork)
        {
            this.FFDvrHealthCheckRepository = FFDvrHealthCheckRepository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<FFDVRHC> GetHealthCheck()
        {
            // With HealthCheckDay "1" the lower bound is yesterday's midnight converted to a
            // timestamp, so every record from then on is included.
            long timestampYesterday = Utility.ConvertToTimestamp(DateTime.Today.AddDays(-Convert.ToInt32(healthCheckDay)));
            var dvrHealthCheckList = FFDvrHealthCheckRepository.GetMany(w => w.Timestamp >= timestampYesterday)
                .OrderBy(w => w.Name).ThenByDescending(w => w.Timestamp);

            int timeLoop = 1;
            // Fallback when nothing matched: timeLoop goes 2, 3, … 11, so the window reaches back
            // at most 11 days from today's midnight. This widening ignores HealthCheckDay, and
            // Count() re-runs the query on each pass.
            while (dvrHealthCheckList.Count() == 0 && timeLoop < 11)
            {
                timeLoop++;
                timestampYesterday = Utility.ConvertToTimestamp(DateTime.Today.AddDays(-timeLoop));
                dvrHealthCheckList = FFDvrHealthCheckRepository.GetMany(w => w.Timestamp >= timestampYesterday)
                    .OrderBy(w => w.Name).ThenByDescending(w => w.Timestamp);
            }

            // IDs are 1 (not OK) or 2 (OK), so the ascending sort lists devices with problems
            // first.
            return DVRHealthCheck(dvrHealthCheckList).OrderBy(m => m.ID);
        }
        public IEnumerable<FFDVRHC> GetHealthCheck(string companyCode)
        {

            long timestampYesterday = Utility.ConvertToTimestamp(DateTime.Today.AddDays(-Convert.ToInt32(healthCheckDay)));
            var dvrHealthCheckList = FFDvrHealthCheckRepository.GetMany(w => w.Timestamp >= timestampYesterday
                                     && w.CompanyCode == companyCode)
                .OrderBy(w => w.Name).ThenByDescending(w => w.Timestamp);

            int timeLoop = 1;
            while (dvrHealthCheckList.Count() == 0 && timeLoop < 11)
            {
                timeLoop++;
                timestampYesterday = Utility.ConvertToTimestamp(DateTime.Today.AddDays(-timeLoop));
                dvrHealthCheckList = FFDvrHealthCheckRepository.GetMany(w => w.Timestamp >= timestampYesterday
                                    && w.CompanyCode == companyCode)
                    .OrderBy(w => w.Name).ThenByDescending(w => w.Timestamp);
            }

            return DVRHealthCheck(dvrHealthCheckList).OrderBy(m => m.ID);
        }
        public IEnumerable<FFDVRHC> GetByName(string name)
        {
            var query = FFDvrHealthCheckRepository.GetMany(w => w.Name == name).OrderByDescending(o => o.Timestamp);
            return query;

        }
        public void SaveFFDVRHC()
        {
            unitOfWork.Commit();
        }
        /// <summary>
        /// Keeps only the first record seen for each CompanyCode + ExternalIP + ExternalPort triple
        /// and copies it into a new FFDVRHC. Because the input comes sorted by Name then descending
        /// Timestamp, the copy kept is the earliest one in that order. The check scans newList
        /// linearly, so the cost grows quadratically with record count.
        /// </summary>
        private IEnumerable<FFDVRHC> DVRHealthCheck(IEnumerable<FFDVRHC> dvrs)
        {
            var newList = new List<FFDVRHC>();
            foreach (var item in dvrs)
            {
                var exist = false;
                var dvr = new FFDVRHC();
                foreach (var selectedDvr in newList)
                {
                    if (selectedDvr.CompanyCode == item.CompanyCode && selectedDvr.ExternalIP == item.ExternalIP && selectedDvr.ExternalPort == item.ExternalPort)
                    {
                        exist = true;
                        break;
                    }
                }

                if (!exist)
                {
                    // Status rank stored in ID: a Message of exactly "OK" after trimming gives 2,
                    // anything else (for example "Timeout") gives 1.
                    if (item.Message.Trim() == "OK")
                        dvr.ID = 2;
                    else
                        dvr.ID = 1;

                    dvr.Code = item.Code;
                    dvr.Name = item.Name;
                    dvr.ExternalIP = item.ExternalIP;
                    dvr.ExternalPort = item.ExternalPort;
                    dvr.Message = item.Message;
                    dvr.ErrorType = item.ErrorType;
                    dvr.Timestamp = item.Timestamp;
                    dvr.CompanyCode = item.CompanyCode;
                    newList.Add(dvr);
                }
            }

            return newList.AsEnumerable();
        }
    }
}
