/*
 * Turns branch cross-shop rows from the repository into view models for a chosen date. Rows are
 * selected by branch, by user access, or for the daily summary. Each method copies the same five
 * fields, sorts by Id ascending and returns a materialized list; nothing here writes or commits.
 */
using TormeTo.Infrastructure;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public class FFBranchCrossShopService : IFFBranchCrossShopService
    {
        private readonly IFFBranchCrossShopRepository _branchCrossShopRepository;
        private readonly IUnitOfWork _unitOfWork;
        public FFBranchCrossShopService(IFFBranchCrossShopRepository branchCrossShopRepository, IUnitOfWork unitOfWork) {
            this._branchCrossShopRepository = branchCrossShopRepository;
            this._unitOfWork = unitOfWork;
        }

        public List<FFBranchCrossShopViewModel> GetBranchCrossShopWithSelectedBranch(long branchId, DateTime selectedDateTime) {
            // The ordering is applied after the projection, on the view model's Id, so repository
            // rows with Ids 7, 3 and 5 come back as 3, 5, 7. ToList runs the query before the list
            // is returned.
            var data = _branchCrossShopRepository.GetBranchCrossShopWithSelectedBranch(branchId, selectedDateTime).Select(s => new FFBranchCrossShopViewModel() { Id = s.Id,
                FromBranch = s.FromBranch, ToBranch = s.ToBranch, WifiCount = s.WifiCount, ValueDateTime = s.ValueDateTime }).OrderBy(o => o.Id).ToList();
            return data;
        }
        public List<FFBranchCrossShopViewModel> GetBranchCrossShopByUserAccess(string userName, DateTime selectedDateTime) {
            // Takes a user name instead of a branch id. The selection itself is done by the
            // repository, and this method only projects and sorts in the same way as the branch
            // variant.
            var data = _branchCrossShopRepository.GetBranchCrossShopByUserAccess(userName, selectedDateTime).Select(s => new FFBranchCrossShopViewModel()
            {
                Id = s.Id,
                FromBranch = s.FromBranch,
                ToBranch = s.ToBranch,
                WifiCount = s.WifiCount,
                ValueDateTime = s.ValueDateTime
            }).OrderBy(o => o.Id).ToList();
            return data;
        }

        public List<FFBranchCrossShopViewModel> GetBranchSummaryDailyReportByMeta(DateTime selectedDateTime)
        {
            var data = _branchCrossShopRepository.GetBranchSummaryDailyReportByMeta(selectedDateTime).Select(s => new FFBranchCrossShopViewModel()
            {
                Id = s.Id,
                FromBranch = s.FromBranch,
                ToBranch = s.ToBranch,
                WifiCount = s.WifiCount,
                ValueDateTime = s.ValueDateTime
            }).OrderBy(o => o.Id).ToList();
            return data;
        }
    }
}
