/*
 * Builds a health check summary from stored DVR check results, with one entry per name, external
 * IP and port. Each query starts at a cutoff a configured number of days back and widens the
 * window day by day while it finds nothing. The matching records, sorted by name and then newest
 * first, go to a helper that keeps the newest record per endpoint. It copies that record with an
 * ID of 2 for an OK message and 1 otherwise, and the final sort by that ID puts failing endpoints
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Helper;
using System.Configuration;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;

namespace TormeTo.Services.SingularService
{
    public class NCDVRHCService: INCDVRHCService
    {
        private readonly INCDVRHCRepository ncDVRHCRepository;
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Read once from the HealthCheckDay app setting when the type is first used, and shared by
        /// every instance.
        /// </summary>
        private static string healthCheckDay = System.Configuration.ConfigurationManager.AppSettings["HealthCheckDay"];
        public NCDVRHCService(INCDVRHCRepository ncDVRHCRepository, IUnitOfWork unitOfWork)
        {
            this.ncDVRHCRepository = ncDVRHCRepository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<NCDVRHC> GetLatest()
        {
            long timestampYesterday = Utility.ConvertToTimestamp(DateTime.Today.AddDays(-Convert.ToInt32(healthCheckDay)));
            var dvrOrdered = ncDVRHCRepository.GetMany(w => w.Timestamp >= timestampYesterday).OrderBy(w => w.Name).ThenByDescending(w => w.Timestamp);
            int i = 1;
            // Retries use i days back for i from 2 through 11, so at most ten wider queries run.
            // They stop at the first window that has any record; if none does, an empty result is
            // returned.
            while (dvrOrdered.Count() == 0 && i < 11)
            {
                i++; 
                timestampYesterday = Utility.ConvertToTimestamp(DateTime.Today.AddDays(-i));
                dvrOrdered = ncDVRHCRepository.GetMany(w => w.Timestamp >= timestampYesterday).OrderBy(w => w.Name).ThenByDescending(w => w.Timestamp);
            }
            return BrataRelHealthCheck(dvrOrdered).OrderBy(m=>m.ID);
        }

        public IEnumerable<NCDVRHC> GetLatest(string companyCode)
        {
            long timestampYesterday = Utility.ConvertToTimestamp(DateTime.Today.AddDays(-Convert.ToInt32(healthCheckDay)));
            // Same search as above but limited to records whose Name equals the company code.
            var dvrOrdered = ncDVRHCRepository.GetMany(w => w.Timestamp >= timestampYesterday && w.Name == companyCode).OrderBy(w => w.Name).ThenByDescending(w => w.Timestamp);
            int i = 1;
            while (dvrOrdered.Count() == 0 && i < 11)
            {
                i++;
                timestampYesterday = Utility.ConvertToTimestamp(DateTime.Today.AddDays(-i));
                dvrOrdered = ncDVRHCRepository.GetMany(w => w.Timestamp >= timestampYesterday && w.Name == companyCode).OrderBy(w => w.Name).ThenByDescending(w => w.Timestamp);
            }
           return BrataRelHealthCheck(dvrOrdered).OrderBy(m => m.ID);
        }

        public IEnumerable<NCDVRHC> GetByName(string name)
        {
            var dvr = ncDVRHCRepository.GetMany(w => w.Name == name).OrderByDescending(o => o.Timestamp);
            return dvr;
        }
        public void SaveNCDVRHC()
        {
            unitOfWork.Commit();
        }
        /// <summary>
        /// Because the input is sorted by name and then newest first, the first record seen for
        /// each endpoint is its latest, and later duplicates are skipped.
        /// </summary>
        IEnumerable<NCDVRHC> BrataRelHealthCheck(IEnumerable<NCDVRHC> dvrs)
        {
            List<NCDVRHC> l=new List<NCDVRHC>();
            foreach(NCDVRHC m in dvrs)
            {
                bool b = false;
                NCDVRHC N = new NCDVRHC();
                foreach (NCDVRHC T in l)
                {
                    // Two records are the same endpoint only when Name, ExternalIP and
                    // ExternalPort all match.
                    if (T.Name == m.Name && T.ExternalIP == m.ExternalIP && T.ExternalPort == m.ExternalPort)
                    {
                        b = true;
                        break;
                    }
                }
                if (!b)
                {
                    // Surrounding whitespace is ignored, so a message of " OK " still counts as
                    // healthy and gets ID 2.
                    if (m.Message.Trim()=="OK")
                        N.ID = 2;
                    else
                        N.ID = 1;
                    N.Code = m.Code;
                    N.Name = m.Name;
                    N.ExternalIP = m.ExternalIP;
                    N.ExternalPort = m.ExternalPort;
                    N.Message = m.Message;
                    N.ErrorType = m.ErrorType;
                    N.Timestamp = m.Timestamp;
                    l.Add(N);
                }
            }
            return l.AsEnumerable();
        }
    }
}
