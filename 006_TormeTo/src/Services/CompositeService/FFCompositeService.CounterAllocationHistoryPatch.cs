/*
 * Backfills counter allocation history for counters that report to this server. It runs only once
 * the first-allocation patch has run at least three times and this patch fewer than three. Cameras
 * are narrowed in turn by health checks on this server, by companies and by branches, then turned
 * into type 1 entries at each allocation. Where the first allocation came earlier, a second type 1
 * entry and a type 2 entry are added. Entries that already match stored history are dropped before
 * the rest are saved, and the patch status is updated last.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using AutoMapper;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;

namespace TormeTo.Services.CompositeService
{
	public partial class FFCompositeService : IFFCompositeService
	{
		/// <summary>
		/// Returns an empty string on every path, because result is never reassigned; exceptions
		/// are caught below rather than thrown to the caller.
		/// </summary>
		public string PatchCounterAllocationHistoryData()
		{
			string result = "";

			try
			{
				GetDalvitorCounterFirstAllocationPatchStatusResponse dalvitorCounterFirstAllocationPatchStatusResponse = miscellaneousService.GetDalvitorCounterFirstAllocationPatchStatus();
				GetCounterAllocationHistoryPatchStatusResponse counterAllocationHistoryPatchStatusResponse = miscellaneousService.GetCounterAllocationHistoryPatchStatus();

				// Gate: for example, first-allocation RunCount 3 with this patch's RunCount 2
				// runs, but RunCount 3 for this patch skips everything, including the status
				// update.
				if (dalvitorCounterFirstAllocationPatchStatusResponse.RunCount >= 3 && counterAllocationHistoryPatchStatusResponse.RunCount < 3)
				{
					ServerIdentification thisServer = serverIdentificationService.ThisServer();

					// With no server identity, no entries are built, yet the status update at the
					// end still runs and counts the attempt.
					if (!thisServer.IsNull())
					{
						string serverDomain = thisServer.ServerAddress.ReturnOnlyDomain();

						// The branch must be nonzero and the company code non-empty and not "new"
						// in any casing. Both dates must be after 2000-01-01, which also rules out
						// DateTime.MinValue.
						var ffCameraList = ffCameraService.GetCameras(w => w.BranchId != 0 && !string.IsNullOrEmpty(w.CompanyCode ?? "") && (w.CompanyCode ?? "").ToLower() != "new" && w.AllocationDateTime > new DateTime(2000, 1, 1) && w.CounterFirstAllocationDateTime > new DateTime(2000, 1, 1)).Select(s => new FFCamera
						{
							CompanyCode = s.CompanyCode,
							BranchId = s.BranchId,
							Serial = s.Serial,
							CompanySerial = s.CompanySerial ?? "",
							AllocationDateTime = s.AllocationDateTime,
							CounterFirstAllocationDateTime = s.CounterFirstAllocationDateTime
						});
						var counterSerialList = ffCameraList.Select(s => s.Serial).ToList();

						// Keeps only serials with a health check on this server, ignoring records
						// whose company or branch code is "rma1234" in any casing.
						var serverCounterSerialList = counterHealthCheckService.GetCounterHealthChecks(w => counterSerialList.Contains(w.Serial) && w.ServerGUID == thisServer.GUID && (w.CompanyCode ?? "").ToLower() != "rma1234" && (w.BranchCode ?? "").ToLower() != "rma1234").Select(s => new CounterHealthCheck
						{
							Serial = s.Serial
						});
						counterSerialList = serverCounterSerialList.Select(s => s.Serial).ToList();
						// Materialising here fixes the narrowed camera set, so later steps work on
						// a list rather than re-running the projection.
						ffCameraList = ffCameraList.Where(w => counterSerialList.Contains(w.Serial)).ToList();

						var companyCodeList = ffCameraList.Select(s => s.CompanyCode).Distinct().ToList();
						var companyList = companyService.GetMany(w => companyCodeList.Contains(w.CompanyCode) && !w.IsDeleted && w.ID != 0).Select(s => new Company
						{
							CompanyCode = s.CompanyCode,
							CompanyName = s.CompanyName,
							ID = s.ID
						});
						// Only companies that are not deleted and have a nonzero ID survive.
						// Cameras whose company is missing are dropped, so the company Find calls
						// below always find a match.
						companyCodeList = companyList.Select(s => s.CompanyCode).ToList();
						ffCameraList = ffCameraList.Where(w => companyCodeList.Contains(w.CompanyCode)).ToList();

						var branchIdList = ffCameraList.Select(s => s.BranchId).Distinct().ToList();
						var branchList = ffBranchService.GetBranches(w => branchIdList.Contains(w.ID) && !w.IsDeleted && w.ID != 0).Select(s => new FFBranch
						{
							BranchCode = s.BranchCode,
							BranchName = s.BranchName,
							ID = s.ID
						});
						// Same narrowing for branches, which guarantees every branch Find below
						// returns an entry.
						branchIdList = branchList.Select(s => s.ID).ToList();
						ffCameraList = ffCameraList.Where(w => branchIdList.Contains(w.BranchId)).ToList();

						// Distinct serials of the final camera set are the key for loading stored
						// history further down.
						counterSerialList = ffCameraList.Select(s => s.Serial).Distinct().ToList();

						// Copied to List so that List.Find can be used for the per-entry lookups.
						var companyRefList = companyList.ToList();
						var branchRefList = branchList.ToList();

						// One type 1 entry per camera, dated at its current allocation time.
						var patchList = ffCameraList.Select(s => new CounterAllocationHistory
						{
							ServerGuid = thisServer.GUID,
							CompanyId = companyRefList.Find(f => f.CompanyCode == s.CompanyCode).ID,
							CompanyCode = s.CompanyCode,
							CompanyName = companyRefList.Find(f => f.CompanyCode == s.CompanyCode).CompanyName,
							BranchId = branchRefList.Find(f => f.ID == s.BranchId).ID,
							BranchCode = branchRefList.Find(f => f.ID == s.BranchId).BranchCode,
							BranchName = branchRefList.Find(f => f.ID == s.BranchId).BranchName,
							CounterSerial = s.Serial,
							CounterCompanySerial = s.CompanySerial,
							AllocationType = 1,
							OccuredDateTime = s.AllocationDateTime
						}).ToList();

						// Selects cameras first allocated before their current allocation. For
						// example, first allocation Jan 5 and allocation Mar 10 qualifies, while
						// equal dates do not.
						var diffAllocationFFCameraList = ffCameraList.Where(w => w.AllocationDateTime != w.CounterFirstAllocationDateTime && w.CounterFirstAllocationDateTime < w.AllocationDateTime).ToList();

						var firstAllocationList = diffAllocationFFCameraList.Select(s => new FFCamera
						{
							CompanyCode = s.CompanyCode,
							BranchId = s.BranchId,
							Serial = s.Serial,
							CompanySerial = s.CompanySerial ?? "",
							AllocationDateTime = s.AllocationDateTime,
							CounterFirstAllocationDateTime = s.CounterFirstAllocationDateTime
						});
						// An extra type 1 entry for each of these cameras, dated at the earlier
						// first allocation.
						var firstAllocationPatchList = firstAllocationList.Select(s => new CounterAllocationHistory
						{
							ServerGuid = thisServer.GUID,
							CompanyId = companyRefList.Find(f => f.CompanyCode == s.CompanyCode).ID,
							CompanyCode = s.CompanyCode,
							CompanyName = companyRefList.Find(f => f.CompanyCode == s.CompanyCode).CompanyName,
							BranchId = branchRefList.Find(f => f.ID == s.BranchId).ID,
							BranchCode = branchRefList.Find(f => f.ID == s.BranchId).BranchCode,
							BranchName = branchRefList.Find(f => f.ID == s.BranchId).BranchName,
							CounterSerial = s.Serial,
							CounterCompanySerial = s.CompanySerial,
							AllocationType = 1,
							OccuredDateTime = s.CounterFirstAllocationDateTime
						});
						patchList.AddRange(firstAllocationPatchList);

						// Re-projected without the first-allocation date, since only the current
						// allocation time is needed for the deallocation entry.
						ffCameraList = firstAllocationList.Select(s => new FFCamera
						{
							CompanyCode = s.CompanyCode,
							BranchId = s.BranchId,
							Serial = s.Serial,
							CompanySerial = s.CompanySerial ?? "",
							AllocationDateTime = s.AllocationDateTime
						});
						// A type 2 entry one day before the current allocation. For example,
						// allocation Mar 10 09:15 gives Mar 9 09:15.
						var firstDeallocationPatchList = ffCameraList.Select(s => new CounterAllocationHistory
						{
							ServerGuid = thisServer.GUID,
							CompanyId = companyRefList.Find(f => f.CompanyCode == s.CompanyCode).ID,
							CompanyCode = s.CompanyCode,
							CompanyName = companyRefList.Find(f => f.CompanyCode == s.CompanyCode).CompanyName,
							BranchId = branchRefList.Find(f => f.ID == s.BranchId).ID,
							BranchCode = branchRefList.Find(f => f.ID == s.BranchId).BranchCode,
							BranchName = branchRefList.Find(f => f.ID == s.BranchId).BranchName,
							CounterSerial = s.Serial,
							CounterCompanySerial = s.CompanySerial,
							AllocationType = 2,
							OccuredDateTime = s.AllocationDateTime.AddDays(-1)
						});
						patchList.AddRange(firstDeallocationPatchList);

						// Stored history for these serials is loaded from every server. Only the
						// type 2 check below also filters by server.
						var existingCounterAllocationHistoryList = counterAllocationHistoryService.GetCounterAllocationHistories(w => counterSerialList.Contains(w.CounterSerial)).ToList();

						patchList.ForEach(toPatchEntry =>
						{
							// Times are compared with seconds and milliseconds removed. A type 1
							// entry counts as present if one with the same serial and type matches
							// to the minute. A type 2 entry also needs the same server, and
							// matches when stored time equals the entry's time or the entry's time
							// plus one day, or lies less than a day after the entry. For example,
							// entry Mar 9 09:15 matches stored Mar 9 18:00.
							toPatchEntry.IsPatched = toPatchEntry.AllocationType == 1 ? existingCounterAllocationHistoryList.Where(existingHistory => existingHistory.CounterSerial == toPatchEntry.CounterSerial && existingHistory.AllocationType == toPatchEntry.AllocationType && existingHistory.OccuredDateTime.AddSeconds(-existingHistory.OccuredDateTime.Second).AddMilliseconds(-existingHistory.OccuredDateTime.Millisecond) == toPatchEntry.OccuredDateTime.AddSeconds(-toPatchEntry.OccuredDateTime.Second).AddMilliseconds(-toPatchEntry.OccuredDateTime.Millisecond)).Any() : existingCounterAllocationHistoryList.Where(existingHistory => existingHistory.ServerGuid == toPatchEntry.ServerGuid && existingHistory.CounterSerial == toPatchEntry.CounterSerial && existingHistory.AllocationType == toPatchEntry.AllocationType && ((existingHistory.OccuredDateTime.AddSeconds(-existingHistory.OccuredDateTime.Second).AddMilliseconds(-existingHistory.OccuredDateTime.Millisecond) == toPatchEntry.OccuredDateTime.AddDays(1).AddSeconds(-toPatchEntry.OccuredDateTime.Second).AddMilliseconds(-toPatchEntry.OccuredDateTime.Millisecond)) || (existingHistory.OccuredDateTime.AddSeconds(-existingHistory.OccuredDateTime.Second).AddMilliseconds(-existingHistory.OccuredDateTime.Millisecond) == toPatchEntry.OccuredDateTime.AddSeconds(-toPatchEntry.OccuredDateTime.Second).AddMilliseconds(-toPatchEntry.OccuredDateTime.Millisecond)) || (toPatchEntry.OccuredDateTime.AddSeconds(-toPatchEntry.OccuredDateTime.Second).AddMilliseconds(-toPatchEntry.OccuredDateTime.Millisecond) > existingHistory.OccuredDateTime.AddSeconds(-existingHistory.OccuredDateTime.Second).AddMilliseconds(-existingHistory.OccuredDateTime.Millisecond).AddDays(-1) && toPatchEntry.OccuredDateTime.AddSeconds(-toPatchEntry.OccuredDateTime.Second).AddMilliseconds(-toPatchEntry.OccuredDateTime.Millisecond) <= existingHistory.OccuredDateTime.AddSeconds(-existingHistory.OccuredDateTime.Second).AddMilliseconds(-existingHistory.OccuredDateTime.Millisecond)))).Any();
						});

						// Only unmatched entries are mapped into new CounterAllocationHistory
						// objects and saved in one call.
						var patchEntryList = Mapper.Map<List<CounterAllocationHistory>>(patchList.Where(w => !w.IsPatched).ToList());
						counterAllocationHistoryService.CreateCounterAllocationHistoryList(patchEntryList);
					}

					// Any exception before this point skips the status update, so a failed run
					// does not advance the run count.
					miscellaneousService.UpdateCounterAllocationHistoryPatchStatusResponse();
				}
			}
			catch (Exception ex)
			{
				// Details are read from the exception, but it is not rethrown, and the method
				// still returns the empty result.
				string exceptionDetails = ex.GetExceptionDetails();
			}

			return result;
		}
	}
}
