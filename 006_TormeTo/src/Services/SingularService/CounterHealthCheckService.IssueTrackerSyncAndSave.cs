/*
 * Part of CounterHealthCheckService that keeps issue-tracker comments consistent across the
 * counters of one branch, creates and de-duplicates health-check rows, and wraps repository
 * updates, deletes and reads. The branch-wide sync loads this server's rows, copies the newest
 * customer and FFC comment of each branch onto every row of that branch, then writes them all back
 * with one bulk update. Per-counter sync and on-demand creation read the server GUID through
 * serverIdentificationService and read sibling rows through GetCounterHealthChecks. Each update
 * and delete commits through unitOfWork as soon as it is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using TormeTo.Models;
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.ViewModel;
using TormeTo.Repositories;
namespace TormeTo.Services.SingularService
{
    public partial class CounterHealthCheckService : ICounterHealthCheckService
    {
        /// <summary>
        /// Runs the whole sync on a task started with Task.Factory.StartNew and awaits it, so the
        /// caller gets a response object instead of an exception.
        /// </summary>
        public async Task<SyncBranchCounterIssueTrackerResponse> SyncBranchCounterIssueTrackerDetails()
        {
            var response = Task.Factory.StartNew(() =>
            {
                var ov = new SyncBranchCounterIssueTrackerResponse();

                try
                {
                    var thisServer = serverIdentificationService.ThisServer();

                    // Only rows of this server with non-zero company and branch IDs are loaded,
                    // and rows whose company or branch code equals the literal "RMA1234" are
                    // skipped.
                    var CounterHealthCheckList = GetCounterHealthChecks(where: w => w.ServerGUID == thisServer.GUID && w.CompanyID != 0 && w.CompanyCode != "RMA1234" && w.BranchID != 0 && w.BranchCode != "RMA1234").ToList();

                    // Sorting by branch, then newest customer timestamp first, is what lets the
                    // Find below reach the newest comment of each branch first.
                    CounterHealthCheckList = CounterHealthCheckList.OrderBy(o => o.BranchID).ThenByDescending(o => o.CustomerDataIssueCommentTimestamp).ToList();


                    CounterHealthCheckList.ForEach(x => {

                        // Find returns the first row of the branch with a non-zero timestamp, i.e.
                        // the newest comment; rows whose own timestamp is 0 are filled from it.
                        var chkbulkitem = CounterHealthCheckList.Find(f => f.BranchID == x.BranchID && f.CustomerDataIssueCommentTimestamp != 0);

                        // Every row of the branch is overwritten, including rows that already had
                        // their own newer-looking comment: with timestamps 300, 100 and 0 in one
                        // branch, all three end up with the category and comment of the 300 row. A
                        // branch with no non-zero timestamp is left as it is.
                        if (chkbulkitem != null)
                        {
                            x.CustomerDataIssueCommentTimestamp = chkbulkitem.CustomerDataIssueCommentTimestamp;
                            x.CustomerDataIssueCategory = chkbulkitem.CustomerDataIssueCategory;
                            x.CustomerDataIssueComment = chkbulkitem.CustomerDataIssueComment;
                        } });

                    // The list is sorted again by the FFC timestamp so the FFC fields are filled
                    // from their own newest row, independent of the customer pass above.
                    CounterHealthCheckList = CounterHealthCheckList.OrderBy(o => o.BranchID).ThenByDescending(o => o.FFCDataIssueCommentTimestamp).ToList();

                    CounterHealthCheckList.ForEach(x =>
                    {

                        var chkbulkitem = CounterHealthCheckList.Find(f => f.BranchID == x.BranchID && f.FFCDataIssueCommentTimestamp != 0);

                        if (chkbulkitem != null)
                        {
                            x.FFCDataIssueCommentTimestamp = chkbulkitem.FFCDataIssueCommentTimestamp;
                            x.FFCDataIssueCategory = chkbulkitem.FFCDataIssueCategory;
                            x.FFCDataIssueComment = chkbulkitem.FFCDataIssueComment;
                        }
                    });


                    // Both passes only change objects in memory; this single bulk update and
                    // commit is what persists them.
                    UpdateCounterHealthCheckList(CounterHealthCheckList);
                    ov.IsSuccessful = true;
                }
                catch (Exception ex)
                {
                    // On any failure the error text is returned in ErrorMessage and IsSuccessful
                    // is never set to true; a failure before the update leaves the database
                    // unchanged.
                    ov.ErrorMessage = Utility.ProcessExceptionDetails(ex);
                }
                return ov;
            });

            return await response;
        }

        /// <summary>
        /// Fills chc in place with the newest customer and FFC issue category, comment and
        /// timestamp found among this server's rows for BranchID, without saving chc. BranchID 0,
        /// an empty branch or any exception leaves chc untouched or partly filled, and nothing is
        /// thrown.
        /// </summary>
        public void SyncCounterIssueTrackerCategory(CounterHealthCheck chc, long BranchID)
        {
            try
            {
                if (BranchID == 0)
                    return;
                var thisServerGUID = serverIdentificationService.GetServerIdentification(w => w.GUID != null).GUID;

                var CounterHealthCheckList = GetCounterHealthChecks(where: w => w.BranchID == BranchID && w.ServerGUID == thisServerGUID).ToList();
                if (CounterHealthCheckList.Count > 0)
                {
                    // A candidate needs both a non-empty category and a non-zero timestamp; the
                    // one with the largest timestamp wins, and null means chc keeps its current
                    // customer values.
                    var chkbulkitem = CounterHealthCheckList.Where(w => !string.IsNullOrEmpty(w.CustomerDataIssueCategory) && w.CustomerDataIssueCommentTimestamp != 0).ToList().Count > 0 ? CounterHealthCheckList.Where(w => !string.IsNullOrEmpty(w.CustomerDataIssueCategory) && w.CustomerDataIssueCommentTimestamp != 0).ToList().OrderByDescending(o => o.CustomerDataIssueCommentTimestamp).First() : null;

                    chc.CustomerDataIssueCategory = chkbulkitem != null ? chkbulkitem.CustomerDataIssueCategory : chc.CustomerDataIssueCategory;
                    chc.CustomerDataIssueComment = chkbulkitem != null ? chkbulkitem.CustomerDataIssueComment : chc.CustomerDataIssueComment;
                    chc.CustomerDataIssueCommentTimestamp = chkbulkitem != null ? chkbulkitem.CustomerDataIssueCommentTimestamp : chc.CustomerDataIssueCommentTimestamp;

                    // The FFC fields are chosen separately, so chc can take its customer and FFC
                    // values from two different rows.
                    var chkbulkitemffc = CounterHealthCheckList.Where(w => !string.IsNullOrEmpty(w.FFCDataIssueCategory) && w.FFCDataIssueCommentTimestamp != 0).ToList().Count > 0 ? CounterHealthCheckList.Where(w => !string.IsNullOrEmpty(w.FFCDataIssueCategory) && w.FFCDataIssueCommentTimestamp != 0).ToList().OrderByDescending(o => o.FFCDataIssueCommentTimestamp).First() : null;

                    chc.FFCDataIssueCategory = chkbulkitemffc != null ? chkbulkitemffc.FFCDataIssueCategory : chc.FFCDataIssueCategory;
                    chc.FFCDataIssueComment = chkbulkitemffc != null ? chkbulkitemffc.FFCDataIssueComment : chc.FFCDataIssueComment;
                    chc.FFCDataIssueCommentTimestamp = chkbulkitemffc != null ? chkbulkitemffc.FFCDataIssueCommentTimestamp : chc.FFCDataIssueCommentTimestamp;
                }               
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Builds and stores a new health-check row from the camera, its branch and the branch's
        /// company, with the server GUID read through serverIdentificationService.
        /// </summary>
        public void CreateNewCounterHealthCheckOnDemand(FFCamera camera)
        {
            try
            {
                var resellerListObj = Utility.GetResellerList(null);
                var chcRecord = new CounterHealthCheck();
                var branchObj = ffBranchService.GetBranch(camera.BranchId);
                chcRecord.Serial = camera.Serial;
                chcRecord.CompanyCode = camera.CompanyCode;
                chcRecord.CompanyName = branchObj.Company.CompanyName;
                chcRecord.CompanyID = branchObj.Company.ID;
                chcRecord.BranchCode = branchObj.BranchCode;
                chcRecord.BranchName = branchObj.BranchName;
                chcRecord.CameraName = camera.CameraName;
                chcRecord.AllocationDateTime = camera.AllocationDateTime;
                // Warranty expiry is set to one year after the camera's first allocation, not
                // after its current AllocationDateTime.
                chcRecord.CounterWarrantyExpiryDateTime = camera.CounterFirstAllocationDateTime.AddYears(1);
                chcRecord.BranchID = branchObj.ID;
                chcRecord.Server = camera.Server;
                chcRecord.ServerGUID = serverIdentificationService.GetServerIdentification(w => w.GUID != null).GUID;
                chcRecord.CounterCameraType = camera.CounterCameraType;
                try
                {
                    // Takes the commission with the highest ID for this serial, or an empty
                    // FFCommission when the serial has none.
                    var ffCommisionEntry = ffCommissionService.GetFFCommissions(w => w.Serial == camera.Serial).ToList().Count > 0 ? ffCommissionService.GetFFCommissions(w => w.Serial == camera.Serial).ToList().OrderByDescending(o => o.ID).First() : new FFCommission();

                    // A partner ID of 0 skips the reseller lookup, so ResellerID stays unset.
                    if (ffCommisionEntry.odoo_partner_id != 0)
                    {
                        var resellerObj = resellerListObj.Find(f => f.OdooPartnerID == ffCommisionEntry.odoo_partner_id);
                        // The reseller is matched on its partner ID and its numeric ID stored as
                        // text; no match stores null.
                        chcRecord.ResellerID = resellerObj != null ? resellerObj.ID.ToString() : null;
                    }

                }
                catch
                {

                }
                CreateCounterHealthCheck(chcRecord);
            }
            catch (Exception ex)
            {
                // Failures from the branch lookup or the create are logged with the camera and not
                // rethrown.
                Utility.WriteExceptionLog(ex, new object[] { camera });
            }
        }


       
        /// <summary>
        /// For each serial in serialList that has more than one row, deletes just the row with the
        /// highest ID. A serial with rows 4, 9 and 12 loses only 12 per call and keeps two rows;
        /// serials with a single row are not touched. Exceptions are swallowed.
        /// </summary>
        public void RemoveDuplicatedCounterHealthCheckRow(List<string> serialList)
        {
            try
            {
                var prePurgeList = GetCounterHealthChecks(where: w => serialList.Contains(w.Serial)).GroupBy(g => g.Serial)
                    .Select(s => new CounterHealthCheckViewModel()
                    {
                        Serial = s.FirstOrDefault().Serial,
                        RowCount = s.Count(),
                        ID = s.Max(v => v.ID)
                    }).ToList();

                var duplicatedIDList = prePurgeList.Where(w => w.RowCount > 1).Select(s => s.ID).ToList();
                var deleteSameCounterHealthCheckList = GetCounterHealthChecks(where: w => duplicatedIDList.Contains(w.ID)).ToList();
                // The delete runs whenever at least one row is selected.
                if (deleteSameCounterHealthCheckList.Count > 0)
                {
                    DeleteCounterHealthChecks(deleteSameCounterHealthCheckList);
                }
            }
            catch (Exception)
            {

            }
        }

        #region Save
        #region update

        /// <summary>
        /// Update and save pair: each call commits on its own through SaveCounterHealthCheck.
        /// </summary>
        public void UpdateCounterHealthCheck(CounterHealthCheck model)
        {
            counterHealthCheckRepository.Update(model);            
            SaveCounterHealthCheck();
        }

        /// <summary>
        /// Bulk variant used by the branch sync; one commit covers the whole list.
        /// </summary>
        public void UpdateCounterHealthCheckList(List<CounterHealthCheck> model)
        {
            counterHealthCheckRepository.BulkUpdate(model);            
            SaveCounterHealthCheck();
        }

		/// <summary>
		/// Same as UpdateCounterHealthCheckList, but the commit is awaited through BulkCommitAsync.
		/// </summary>
		public async Task UpdateCounterHealthCheckListAsync(List<CounterHealthCheck> modelList)
		{
			counterHealthCheckRepository.BulkUpdate(modelList);
			await SaveCounterHealthCheckAsync();
		}

		public async System.Threading.Tasks.Task GenerateDataIntegrityReport(ServerCompanySiteCounterGroup param)
        {

        }
        #endregion

        #endregion
        #region Update
        /// <summary>
        /// Updates and commits, then returns the model's ID.
        /// </summary>
        public long UpdateSite(CounterHealthCheck model)
        {
            counterHealthCheckRepository.Update(model);
            SaveCounterHealthCheck();
            return model.ID;
        }
        #endregion

        #region Delete
        public void DeleteCounterHealthCheck(CounterHealthCheck model)
        {
            counterHealthCheckRepository.Delete(model);
            SaveCounterHealthCheck();
        }

        /// <summary>
        /// Bulk delete followed by one commit, as used by RemoveDuplicatedCounterHealthCheckRow.
        /// </summary>
        public void DeleteCounterHealthChecks(List<CounterHealthCheck> model)
        {
            counterHealthCheckRepository.BulkDelete(model);
            SaveCounterHealthCheck();
        }
        #endregion

        #region SaveCounterHealthCheck
        /// <summary>
        /// Every update and delete in this file ends here, so their changes are committed through
        /// unitOfWork.BulkCommit as soon as they are made.
        /// </summary>
        public void SaveCounterHealthCheck()
        {
            unitOfWork.BulkCommit();
        }

		public async Task SaveCounterHealthCheckAsync()
		{
			await unitOfWork.BulkCommitAsync();
		}
		#endregion


		#region Get

		/// <summary>
		/// Returns the repository result for any predicate; the filter is whatever the caller
		/// passes, not a company ID supplied by this method.
		/// </summary>
		public IEnumerable<CounterHealthCheck> GetAllCounterHealthChecksByCompanyId(Expression<Func<CounterHealthCheck, bool>> where)
        {
            return counterHealthCheckRepository.GetMany(where);                      
        }

        #endregion

        #region Epic 5

        /// <summary>
        /// Passes straight through to the repository's own column query.
        /// </summary>
        public List<uploadedParamVM> getSelectedCol()
        {
            return counterHealthCheckRepository.getSelectedCol();
        }

        #endregion
    }
}
