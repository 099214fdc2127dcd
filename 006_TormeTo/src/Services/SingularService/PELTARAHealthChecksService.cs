/*
 * Reads camera health-check records from a repository, filters them by time window, serial, camera
 * name or company, and returns either raw rows or a condensed per-camera status list. The three
 * GetHealthCheck overloads share one pattern: query from a configured number of days back, widen
 * the window day by day while nothing is found, then reduce the rows with FootfallHealthCheck and
 * sort the result by status. GetHealthCheckLogs picks one of several query shapes from its flags.
 * Writes go through the repository's Add, and nothing is persisted until the unit of work is
 * committed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;

namespace TormeTo.Services.SingularService
{
    public class PELTARAHealthChecksService : IFFCcHealthChecksService
    {
        #region Properties
        /// <summary>
        /// Source of every health-check read and of the Add in CreateHealthCheck.
        /// </summary>
        private readonly IFFCCHealthChecksRepository peltaRaHealthCheckRepository;
        /// <summary>
        /// Committed after Add, and on its own by SaveFFDVRHC; pending repository changes are saved
        /// only through this commit.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Used only by GetCheckHeartBeatByDateAndSerial, to turn a search text into camera serials
        /// and to join camera details onto heartbeat rows.
        /// </summary>
        private readonly IFFCameraRepository ffcameraRepository;
        #endregion

        #region Constructor
        public PELTARAHealthChecksService(IFFCameraRepository ffcameraRepository, IFFCCHealthChecksRepository peltaRaHealthCheckRepository, IUnitOfWork unitOfWork)
        {
            this.peltaRaHealthCheckRepository = peltaRaHealthCheckRepository;
            this.ffcameraRepository = ffcameraRepository;
            this.unitOfWork = unitOfWork;            
        }
       

        #endregion

        #region Interface Methods

        /// <summary>
        /// Read once when the type is first used, so a change to the setting needs a restart to
        /// take effect. Convert.ToInt32 turns a missing (null) setting into 0, which makes the
        /// first window start at today's midnight; a non-numeric value throws FormatException.
        /// </summary>
        private static string healthCheckDay = System.Configuration.ConfigurationManager.AppSettings["HealthCheckDay"];
        
        /// <summary>
        /// Get FFCounterCamera heath check status
        /// </summary>
        /// <returns><see cref="List"/> of heath check record</returns>
        public IEnumerable<FFCounterCameraHC> GetHealthCheck()
        {
            long timestampYesterday;

            // With HealthCheckDay set to 1, this is the timestamp of yesterday's midnight, so the
            // query keeps records from then onward.
            timestampYesterday = Helper.Utility.ConvertToTimestamp(DateTime.Today.AddDays(-Convert.ToInt32(healthCheckDay)));

            // Sorting by Name and then by newest Timestamp matters: FootfallHealthCheck keeps the
            // first row it sees for each camera, so that row is the newest one.
            IOrderedEnumerable<FFCounterCameraHC> result = peltaRaHealthCheckRepository
                       .GetMany(w => w.Timestamp >= timestampYesterday)
                       .OrderBy(w => w.Name)                      
                       .ThenByDescending(w => w.Timestamp);
           
            int tmpIndex = 1;
            // Widens the lookback while nothing is found. tmpIndex runs from 2 to 11, so at most
            // ten more queries are made, with windows of 2, 3, … 11 days before today and not
            // counting from HealthCheckDay. If all are empty, an empty sequence is returned.
            while (result.Count() == 0 && tmpIndex < 11)
            {
                tmpIndex++;
                timestampYesterday = Helper.Utility.ConvertToTimestamp(DateTime.Today.AddDays(-tmpIndex));
                result = peltaRaHealthCheckRepository
                    .GetMany(w => w.Timestamp >= timestampYesterday)
                    .OrderBy(w => w.Name)
                    .ThenByDescending(w => w.Timestamp);
             
            }

            // ID is 1 for a non-OK message and 2 for OK, so this puts cameras with errors first.
            // OrderBy is stable, so name order is kept within each status.
            return FootfallHealthCheck(result).OrderBy(m => m.ID);
        }


    

        /// <summary>
        /// Get All heath check records by date and serial list
        /// </summary>
        /// <param name="serialList">serial list</param>
        /// <param name="start">start datetime</param>
        /// <param name="end">end datetime </param>
        /// <returns>return list record of health check <see cref="List"/></returns>
        public List<FFCounterCameraHC> GetHealthCheckLogs(List<String> serialList,
            DateTime start,
            DateTime end,
            bool specificTimestamp = false,
            bool getTop = false,
            bool getsoftetherIP = false,
            int takeCount = 0)
        {
            // The end bound set here is replaced in the two branches that use one. The other
            // branches either have no upper bound or no time filter.
            var tmpStartTimestamp = Helper.Utility.ConvertToTimestamp(start);
            var tmpEndTimestamp = Helper.Utility.ConvertToTimestamp(start.AddDays(1));

            // The branch order matters: when both getTop and specificTimestamp are set, this
            // branch wins over the plain specificTimestamp branch below, and getsoftetherIP is
            // then ignored.
            if (getTop && specificTimestamp) 
            {

                // The window is one hour from start and ignores the caller's end; for a start of
                // 10:00, rows from 10:00 to 11:00 inclusive are considered.
                end = start.AddHours(1);
                tmpEndTimestamp = Helper.Utility.ConvertToTimestamp(end);

                // Keeps only rows that have a SoftetherIP, and returns one row per serial. Sorting
                // before grouping puts the newest row first in each group, so First() is the
                // latest one. Only Serial, Timestamp and SoftetherIP are filled in.
                return (peltaRaHealthCheckRepository
                    .GetMany(w => w.Timestamp >= tmpStartTimestamp
                        && w.Timestamp <= tmpEndTimestamp
                        && w.SoftetherIP != null
                        && serialList.Contains(w.Serial))
                    .OrderBy(o => o.Serial)
                    .ThenByDescending(o => o.Timestamp)
                    .GroupBy(g => g.Serial)
                    .Select(s => new FFCounterCameraHC
                    {
                        Serial = s.First().Serial,
                        Timestamp = s.First().Timestamp,
                        SoftetherIP = s.First().SoftetherIP
                    })).ToList();            
            }
            else if (getsoftetherIP) 
            {                

                // Same newest-per-serial shape with no time filter, and rows without a SoftetherIP
                // are not excluded, so the value returned may be null.
                return (peltaRaHealthCheckRepository
                    .GetMany(w => serialList.Contains(w.Serial))
                    .OrderBy(o => o.Serial)
                    .ThenByDescending(o => o.Timestamp)
                    .GroupBy(g => g.Serial)
                    .Select(s => new FFCounterCameraHC
                    {
                        Serial = s.First().Serial,
                        Timestamp = s.First().Timestamp,
                        SoftetherIP = s.First().SoftetherIP
                    })).ToList();              
            }
            else if (specificTimestamp)
            {      
                // In this branch the caller's end is the inclusive upper bound, and every matching
                // row is returned unsorted.
                tmpEndTimestamp = Helper.Utility.ConvertToTimestamp(end);

                return peltaRaHealthCheckRepository
                   .GetMany(w => serialList.Contains(w.Serial) 
                       && w.Timestamp >= tmpStartTimestamp
                       && w.Timestamp <= tmpEndTimestamp).ToList();
            }
            else if(getTop && !specificTimestamp)
            {
                // Newest row per serial from start onward, with no upper bound, carrying
                // DatabaseStatus instead of SoftetherIP.
                return (peltaRaHealthCheckRepository
                    .GetMany(w =>
                        serialList.Contains(w.Serial)
                        && w.Timestamp >= tmpStartTimestamp)
                    .OrderBy(o => o.Serial)
                    .ThenByDescending(o => o.Timestamp)
                    .GroupBy(g => g.Serial)                    
                    .Select(s => new FFCounterCameraHC
                    {
                        Serial = s.First().Serial,
                        Timestamp = s.First().Timestamp,
                        DatabaseStatus = s.First().DatabaseStatus
                    })).ToList();  
            }
            else
            {
                // A takeCount of 0 means every row since start; any other value ignores start and
                // returns the newest takeCount rows across all listed serials together, not per
                // serial.
                if (takeCount == 0)
                {
                    return peltaRaHealthCheckRepository
                    .GetMany(w => w.Timestamp >= tmpStartTimestamp
                        && serialList.Contains(w.Serial)).ToList();
                }
                else
                {
                    return peltaRaHealthCheckRepository
                    .GetMany(w => serialList.Contains(w.Serial))
                    .OrderByDescending(o => o.Timestamp).Take(takeCount).ToList();
                }                
            }
        }

        /// <summary>
        /// Get camera check hearbeat
        /// </summary>
        /// <param name="start">satrt datetime </param>
        /// <param name="end">end datetime</param>
        /// <param name="serial">search criteria</param>
        /// <returns>return  model type list <see cref="List"/></returns>
        public List<TormeTo.ViewModel.CameraCheckHeartBeatViewModel> GetCheckHeartBeatByDateAndSerial(DateTime? start, DateTime? end, string serial)
        {
            List<TormeTo.ViewModel.CameraCheckHeartBeatViewModel> result = new List<ViewModel.CameraCheckHeartBeatViewModel>();
            List<FFCounterCameraHC> heartBeatList = new List<FFCounterCameraHC>();
            List<FFCamera> camera = new List<FFCamera>();
            List<String> getSerial = new List<String>();
            Int64 starttimestamp = 0;
            Int64 endtimestamp = 0;

            // The search is a case-insensitive substring match against both CompanySerial and
            // Serial, so "ab1" also finds "XAB12". An empty or null search uses every camera.
            if (!String.IsNullOrEmpty(serial))
            {
                string upperSerial = serial.ToUpper();
                camera = ffcameraRepository.GetMany(c => c.CompanySerial.ToUpper().Contains(upperSerial) || c.Serial.ToUpper().Contains(upperSerial)).ToList();
                getSerial = camera.Select(c => c.Serial).ToList();
            }
            else
            {
                camera = ffcameraRepository.GetAll().ToList();
                getSerial = camera.Select(c => c.Serial).ToList();
            }

            if (start.HasValue && end.HasValue)
            {
                starttimestamp = TormeTo.Helper.Utility.ConvertToTimestamp(start.Value);
                endtimestamp = TormeTo.Helper.Utility.ConvertToTimestamp(end.Value);
            }
            else
            {
                // Without both dates, the window is the seven days up to today's midnight, so rows
                // from today are not included.
                DateTime dStart = DateTime.Today.AddDays(-7);
                DateTime dEnd = DateTime.Today;
                starttimestamp = TormeTo.Helper.Utility.ConvertToTimestamp(dStart);
                endtimestamp = TormeTo.Helper.Utility.ConvertToTimestamp(dEnd);
            }

            // Only the ten rows with the highest ID are kept, after filtering by window (both ends
            // inclusive) and by the serials found above.
            heartBeatList = peltaRaHealthCheckRepository.GetMany(hc => hc.Timestamp.CompareTo(starttimestamp) >= 0 && hc.Timestamp.CompareTo(endtimestamp) <= 0 && getSerial.Contains(hc.Serial))
                                .OrderByDescending(hc => hc.ID).Take(10)
                                .ToList();

            // An inner join on Serial: a heartbeat with no matching camera is dropped, and a
            // serial shared by two cameras gives two result rows.
            result = (from l in heartBeatList
                      join c in camera on l.Serial equals c.Serial
                      select new ViewModel.CameraCheckHeartBeatViewModel
                      {
                          Camera = c,
                          HeartBeat = l
                      }).ToList();

            return result;
        }

        /// <summary>
        /// Get FFCounterCamera heath check status
        /// </summary>
        /// <returns><see cref="List"/> of heath check record</returns>
        public IEnumerable<FFCounterCameraHC> GetHealthCheck(List<string> camName)
        {
            // Same lookback and widening as the parameterless overload, with records also limited
            // to names in camName; an empty list finds nothing after eleven queries.
            long timestampYesterday;

            timestampYesterday = Helper.Utility.ConvertToTimestamp(DateTime.Today.AddDays(-Convert.ToInt32(healthCheckDay)));

            IOrderedEnumerable<FFCounterCameraHC> result = peltaRaHealthCheckRepository
                       .GetMany(w => w.Timestamp >= timestampYesterday && camName.Contains(w.Name))
                       .OrderBy(w => w.Name)
                       .ThenByDescending(w => w.Timestamp);

            int tmpIndex = 1;
            while (result.Count() == 0 && tmpIndex < 11)
            {
                tmpIndex++;
                timestampYesterday = Helper.Utility.ConvertToTimestamp(DateTime.Today.AddDays(-tmpIndex));
                result = peltaRaHealthCheckRepository
                    .GetMany(w => w.Timestamp >= timestampYesterday && camName.Contains(w.Name))
                    .OrderBy(w => w.Name)
                    .ThenByDescending(w => w.Timestamp);
            }

            return FootfallHealthCheck(result).OrderBy(m => m.ID);
        }

        /// <summary>
        /// Get Footfall Health Check by company code
        /// </summary>
        /// <param name="companyCode">company code</param>
        /// <returns></returns>
        public IEnumerable<FFCounterCameraHC> GetHealthCheck(string companyCode)
        {
            // Same lookback and widening, with records limited to one company code.
            long timestampYesterday;

            timestampYesterday = Helper.Utility.ConvertToTimestamp(DateTime.Today.AddDays(-Convert.ToInt32(healthCheckDay)));

            IOrderedEnumerable<FFCounterCameraHC> result = peltaRaHealthCheckRepository
                       .GetMany(w => w.Timestamp >= timestampYesterday && w.CompanyCode == companyCode)
                       .OrderBy(w => w.Name)
                       .ThenByDescending(w => w.Timestamp);

            int tmpIndex = 1;
            while (result.Count() == 0 && tmpIndex < 11)
            {
                tmpIndex++;
                timestampYesterday = Helper.Utility.ConvertToTimestamp(DateTime.Today.AddDays(-tmpIndex));
                result = peltaRaHealthCheckRepository
                    .GetMany(w => w.Timestamp >= timestampYesterday && w.CompanyCode == companyCode)
                    .OrderBy(w => w.Name)
                    .ThenByDescending(w => w.Timestamp);
            }

            return FootfallHealthCheck(result).OrderBy(m => m.ID);
        }

        /// <summary>
        /// Gets the by company, branch and name.
        /// </summary>
        /// <param name="companyCode">Company code.</param>
        /// <param name="branchCode">Branch code.</param>
        /// <param name="cameraName">Name.</param>
        /// <returns></returns>
        public IEnumerable<FFCounterCameraHC> GetByCompanyBranchAndName(string companyCode, string branchCode, string cameraName)
        {
            // Matches branchCode against the record's Code field and returns the five newest
            // matches, unmaterialized.
            return peltaRaHealthCheckRepository.GetMany(w => w.CompanyCode == companyCode && w.Code == branchCode && w.Name == cameraName).OrderByDescending(o => o.Timestamp).Take(5);
        }



        /// <summary>
        /// footfall health check status
        /// </summary>
        /// <param name="dvrs">Model type <see cref="FFCounterCameraHC"/></param>
        /// <returns>return FF health check model
        /// <see cref="FFCounterCameraHC"/></returns>
        private IEnumerable<FFCounterCameraHC> FootfallHealthCheck(IEnumerable<FFCounterCameraHC> dvrs)
        {
            List<FFCounterCameraHC> hcList = new List<FFCounterCameraHC>();
            foreach (var item in dvrs)
            {
                bool bFound = false;
                FFCounterCameraHC hc = new FFCounterCameraHC();
                foreach (var check in hcList)
                {
                    if (check.Name == item.Name && check.CompanyCode == item.CompanyCode)
                        if ((String.IsNullOrEmpty(check.ExternalIP) || check.ExternalIP == item.ExternalIP) &&
                            (String.IsNullOrEmpty(check.ExternalPort) || check.ExternalPort == item.ExternalPort))
                        {
                            bFound = true;
                            break;
                        }
                }

                if (!bFound)
                {
                    // Message must be set, because it is trimmed; an exact "OK" gives status 2,
                    // and any other text gives 1.
                    if (item.Message.Trim() == "OK")
                        hc.ID = 2;
                    else
                        hc.ID = 1;

                    // Only the fields copied here reach the caller; Serial, SoftetherIP and
                    // DatabaseStatus, for example, are left at their defaults.
                    hc.Code = item.Code;
                    hc.Name = item.Name;
                    hc.ExternalIP = item.ExternalIP;
                    hc.ExternalPort = item.ExternalPort;
                    hc.Message = item.Message;
                    hc.ErrorType = item.ErrorType;
                    hc.Timestamp = item.Timestamp;
                    hc.BranchName = item.BranchName;
                    hc.CompanyCode = item.CompanyCode;
                    hcList.Add(hc);
                }
            }
            return hcList.AsEnumerable();
        }

        /// <summary>
        /// Create Footfall heath check
        /// </summary>
        /// <param name="model"><see cref="FFCounterCameraHC"/> mongodb model </param>
        public void CreateHealthCheck(FFCounterCameraHC model)
        {
            // Add alone does not persist the record; the Commit that follows saves it.
            peltaRaHealthCheckRepository.Add(model);
            unitOfWork.Commit();
        }

        /// <summary>
        /// Get health check for by Name and BranchName.
        /// </summary>
        /// <param name="cameraName">Camera Name</param>
        /// <param name="branchName">Branch Name</param>
        /// <returns><see cref="List"/> of heath check record</returns>
        public List<FFCounterCameraHC> GetHealthCheckByNameAndBranch(string cameraName, string branchName)
        {
            // Returns the twenty newest records for an exact camera name and branch name match.
            List<FFCounterCameraHC> hcList = peltaRaHealthCheckRepository.GetMany(hc =>
                                                                     hc.Name == cameraName &&
                                                                     hc.BranchName == branchName)
                                                                 .OrderByDescending(hc => hc.Timestamp)
                                                                 .Take(20)
                                                                 .ToList();
            return hcList;
        }


        /// <summary>
        /// Gets collection of health checks modeled by expression
        /// </summary>
        /// <param name="where">Select criteria</param>
        /// <returns>Health Checks</returns>
        public IEnumerable<FFCounterCameraHC> GetHealthChecks(System.Linq.Expressions.Expression<Func<FFCounterCameraHC, bool>> where)
        {
            // Hands the caller's expression straight to the repository, with no ordering or limit.
            return peltaRaHealthCheckRepository.GetMany(where);
        }

        /// <summary>
        /// Save HealthCheck data
        /// </summary>
        public void SaveFFDVRHC()
        {
            // Commits whatever changes are pending in the unit of work, such as records added
            // without a commit.
            unitOfWork.Commit();
        }

        #endregion
    }
}
