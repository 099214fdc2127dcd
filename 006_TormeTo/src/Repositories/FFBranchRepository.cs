/*
 * Builds branch health-check and map view models by reading branch rows and joining them to
 * counter camera health-check rows, using the inherited dbset and DataContext. Soft-deleted
 * branches (IsDeleted true) are left out by every query here. Three getBranchHealthChecks
 * overloads pick the branches in different ways: all companies except code "New", one company
 * optionally narrowed to a user's branch codes, or an explicit ID list. Each overload then
 * attaches the latest health-check row per branch and sorts the results newest first. The lookup
 * helpers at the end apply the IsDeleted filter before the caller's predicate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using TormeTo.Helper;
using System.Data.Entity;

namespace TormeTo.Repositories
{
    public class FFBranchRepository : RepositoryBase<FFBranch>, IFFBranchRepository
    {
        public FFBranchRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }

        public List<BranchHealthCheckViewModel> getBranchHealthChecks()
        {
            var returnArray = new List<BranchHealthCheckViewModel>();
            // The query stays deferred, so this filter becomes part of the grouping below and is
            // run on the database when ToList executes.
            var ffCounterCameraHC = DataContext.ffCounterCameraHC.Where(w => w.CompanyCode != "New");

            // Keeps one row per branch name and company code: the highest Timestamp, with ties
            // going to the highest ErrorType. For example, rows (t=100, E=1), (t=100, E=3) and
            // (t=90, E=5) give (t=100, E=3).
            var counterCameraHC = ffCounterCameraHC
              .GroupBy(g => new { g.BranchName, g.CompanyCode })
              .Select(s2 => s2.OrderByDescending(o => o.Timestamp).ThenByDescending(o => o.ErrorType).FirstOrDefault())
              .ToList();

            // The company join supplies CompanyCode, which is needed both to drop "New" companies
            // and to match health-check rows below.
            var branches = (from hc in dbset.Where(w => w.IsDeleted == false)
                            join c in DataContext.company on hc.CompanyId equals c.ID
                            select new { BranchID = hc.ID, BranchCode = hc.BranchCode, BranchName = hc.BranchName, CompanyCode = c.CompanyCode, CompanyId = c.ID }).Where(w => w.CompanyCode != "New").ToList();

            foreach (var branch in branches)
            {
                var branchHealthCheckVM = new BranchHealthCheckViewModel();

                branchHealthCheckVM.BranchCode = branch.BranchCode;
                branchHealthCheckVM.BranchID = branch.BranchID;
                branchHealthCheckVM.BranchName = branch.BranchName;
                // Health-check rows carry no branch ID, so matching is by name and company code. A
                // branch with no row keeps the default values for camera, message, error and
                // timestamp.
                var ffhc = counterCameraHC.Find(h => h.BranchName == branch.BranchName && h.CompanyCode == branch.CompanyCode);
                if (ffhc != null)
                {
                    branchHealthCheckVM.CameraName = ffhc.Name;
                    // The stored Timestamp goes through the ConvertToDateTime helper and is shown
                    // as, for example, "05 Mar 2021 14:30".
                    branchHealthCheckVM.DateTime = ffhc.Timestamp.ConvertToDateTime().ToString("dd MMM yyyy HH:mm");
                    branchHealthCheckVM.ErrorType = ffhc.ErrorType;
                    branchHealthCheckVM.Message = ffhc.Message;
                    branchHealthCheckVM.Timestamp = ffhc.Timestamp;
                }
                returnArray.Add(branchHealthCheckVM);
            }
            // Appends the branch code unless the name already ends in ") ". For example, "Main"
            // with code "B01" becomes "Main (B01) ", and a name that already has the suffix is
            // left unchanged.
            returnArray.ForEach(e => e.BranchName = e.BranchName.Substring(e.BranchName.Length - 2) != ") " ? e.BranchName + " (" + e.BranchCode + ") " : e.BranchName);

            // Final order is latest Timestamp first, then higher ErrorType, then branch name
            // ascending.
            returnArray = returnArray.OrderByDescending(s => s.Timestamp).ThenByDescending(s => s.ErrorType).ThenBy(s => s.BranchName).ToList();
            return returnArray;
        }

        /// <summary>
        /// When no company has this ID, the method returns an empty list rather than null.
        /// </summary>
        public List<BranchHealthCheckViewModel> getBranchHealthChecks(long companyId, UserAccessVM userAcess)
        {
            var returnArray = new List<BranchHealthCheckViewModel>();

            var company = DataContext.company.SingleOrDefault(c => c.ID == companyId);

            if (company != null)
            {
                // Rows are limited to this company's code, so the per-branch grouping below
                // effectively keys on branch name alone.
                var ffCounterCameraHC = DataContext.ffCounterCameraHC.Where(w => w.CompanyCode == company.CompanyCode);

                var counterCameraHC = ffCounterCameraHC
                  .GroupBy(g => new { g.BranchName, g.CompanyCode })
                  .Select(s2 => s2.OrderByDescending(o => o.Timestamp).ThenByDescending(o => o.ErrorType).FirstOrDefault())
                  .ToList();

                List<FFBranch> branches = null;

                // An empty branchCodes list means the user has no branch restriction, so every
                // non-deleted branch of the company is returned.
                if (userAcess.branchCodes.Count != 0)
                    branches = dbset.Where(w => (w.CompanyId == companyId && userAcess.branchCodes.Contains(w.BranchCode) && w.IsDeleted == false)).ToList();
                else
                    branches = dbset.Where(w => w.CompanyId == companyId && w.IsDeleted == false).ToList();

                foreach (var branch in branches)
                {
                    var branchHealthCheckVM = new BranchHealthCheckViewModel();

                    branchHealthCheckVM.BranchCode = branch.BranchCode;
                    branchHealthCheckVM.BranchID = branch.ID;
                    branchHealthCheckVM.BranchName = branch.BranchName;
                    // Matching on name alone is enough here because counterCameraHC already holds
                    // only this company's rows.
                    var ffhc = counterCameraHC.Find(h => h.BranchName == branch.BranchName);
                    if (ffhc != null)
                    {
                        branchHealthCheckVM.CameraName = ffhc.Name;
                        branchHealthCheckVM.DateTime = ffhc.Timestamp.ConvertToDateTime().ToString("dd MMM yyyy HH:mm");
                        branchHealthCheckVM.ErrorType = ffhc.ErrorType;
                        branchHealthCheckVM.Message = ffhc.Message;
                        branchHealthCheckVM.Timestamp = ffhc.Timestamp;
                    }
                    returnArray.Add(branchHealthCheckVM);
                }

                // Uses the same " (code) " suffix rule as the all-companies overload, and the same
                // ordering follows.
                returnArray.ForEach(e => e.BranchName = e.BranchName.Substring(e.BranchName.Length - 2) != ") " ? e.BranchName + " (" + e.BranchCode + ") " : e.BranchName);

                returnArray = returnArray.OrderByDescending(s => s.Timestamp).ThenByDescending(s => s.ErrorType).ThenBy(s => s.BranchName).ToList();
            }
            return returnArray;
        }

        /// <summary>
        /// Runs as one query. It inner-joins branches to health rows by name, takes the maximum
        /// Timestamp per branch and company code, then joins back on name plus that timestamp to
        /// fetch the row's details. Branches with no health row are not returned. When several rows
        /// share the maximum timestamp, each produces its own entry. Unlike the other overloads,
        /// DateTime is not set here and names get no code suffix.
        /// </summary>
        public List<BranchHealthCheckViewModel> getBranchHealthChecks(List<long> ids)
        {
            var returnArray = (from b in dbset
                               join hc in DataContext.ffCounterCameraHC
                               on b.BranchName equals hc.BranchName
                               where hc.CompanyCode != "New" && ids.Contains(b.ID) && b.IsDeleted == false
                               select new { b, hc }).GroupBy(g => new { g.b.ID, g.b.BranchName, g.b.BranchCode, g.hc.CompanyCode })
                             .Select(s => new
                             {
                                 BranchID = s.FirstOrDefault().b.ID,
                                 BranchName = s.FirstOrDefault().b.BranchName,
                                 BranchCode = s.FirstOrDefault().b.BranchCode,
                                 CompanyCode = s.FirstOrDefault().hc.CompanyCode,
                                 TimeStamp = s.Max(m => m.hc.Timestamp)
                             })
                             .Join(
                                 DataContext.ffCounterCameraHC,
                                 l => new { l.BranchName, l.TimeStamp },
                                 hc => new { hc.BranchName, TimeStamp = hc.Timestamp },
                                 (l, hc2) => new { l, hc2 }
                                  ).Select(s2 => new BranchHealthCheckViewModel()
                                  {
                                      BranchID = s2.l.BranchID,
                                      BranchName = s2.l.BranchName,
                                      BranchCode = s2.l.BranchCode,
                                      CameraName = s2.hc2.Name,
                                      Timestamp = s2.hc2.Timestamp,
                                      ErrorType = s2.hc2.ErrorType,
                                      Message = s2.hc2.Message
                                  })
                             .OrderByDescending(s => s.Timestamp).ThenByDescending(s => s.ErrorType).ThenBy(s => s.BranchName).ToList();

            return returnArray;
        }

        /// <summary>
        /// CompareTo(companyId) == 0 is a plain equality test on the company ID.
        /// </summary>
        public List<BranchMapDataViewModel> GetBranchLocationDetails(long companyId)
        {
            // The projection runs in the query, so only the listed location columns are read. The
            // result is an empty list when the company has no live branches.
            var branches = dbset
                            .Where(b => b.CompanyId.CompareTo(companyId) == 0 && b.IsDeleted == false)
                            .Select(branch => new BranchMapDataViewModel()
                            {
                                BranchCode = branch.BranchCode,
                                BranchId = branch.ID,
                                BranchName = branch.BranchName,
                                Region = branch.Region,
                                RegionAbbr = branch.RegionAbbr,
                                City = branch.City,
                                CityAbbr = branch.CityAbbr,
                                Country = branch.Country,
                                CountryAbbr = branch.CountryAbbr,
                                Latitude = branch.Latitude,
                                Longitude = branch.Longitude
                            }).ToList();
            return branches;
        }
        /// <summary>
        /// IDs that are unknown or belong to soft-deleted branches are simply absent from the
        /// result, and the order is not tied to the order of bids.
        /// </summary>
        public List<BranchMapDataViewModel> GetBranchLocationDetails(List<long> bids)
        {
            var branches = dbset
                            .Where(b => bids.Contains(b.ID) && b.IsDeleted == false)
                            .Select(branch => new BranchMapDataViewModel()
                            {
                                BranchCode = branch.BranchCode,
                                BranchId = branch.ID,
                                BranchName = branch.BranchName,
                                Region = branch.Region,
                                RegionAbbr = branch.RegionAbbr,
                                City = branch.City,
                                CityAbbr = branch.CityAbbr,
                                Country = branch.Country,
                                CountryAbbr = branch.CountryAbbr,
                                Latitude = branch.Latitude,
                                Longitude = branch.Longitude
                            }).ToList();
            return branches;
        }
        /// <summary>
        /// Returns the first non-deleted branch that matches the predicate, or null when none
        /// matches.
        /// </summary>
        public FFBranch Get(System.Linq.Expressions.Expression<Func<FFBranch, bool>> where) => dbset.Where(w => w.IsDeleted == false).Where(where).FirstOrDefault<FFBranch>();

        public IEnumerable<FFBranch> GetMany(System.Linq.Expressions.Expression<Func<FFBranch, bool>> where)
        {
            // The list is built before returning, so the caller gets results that have already
            // been read from the database.
            var ffBranch = dbset.Where(w => !w.IsDeleted).Where(where).ToList<FFBranch>();
            return ffBranch;
        }

        /// <summary>
        /// Despite its name, this takes a predicate and behaves exactly like Get.
        /// </summary>
        public FFBranch GetById(System.Linq.Expressions.Expression<Func<FFBranch, bool>> where) => dbset.Where(w => w.IsDeleted == false).Where(where).FirstOrDefault<FFBranch>();

        /// <summary>
        /// Queries DataContext.ffBranch directly instead of dbset, and returns only the IDs of the
        /// company's non-deleted branches.
        /// </summary>
        public List<long> GetBranchIdsByCompanyId(long companyId) => DataContext.ffBranch.Where(br => br.CompanyId == companyId && br.IsDeleted == false).Select(br => br.ID).ToList<long>();
    }
}
