/*
 * Builds regional tag lists and tagged site lists for companies, issues the next free serial from
 * a counter row, and assembles one verification status row per camera. The tag methods first
 * collect branch IDs, then query site tags limited to those IDs. For the "user" role the IDs come
 * from the site selector, otherwise from all company branches. The serial method skips serials the
 * commission service reports as taken, and reruns when the counter save hits a concurrency
 * conflict. The status method loads cameras, reports and schedules once, then matches them per
 * camera in memory.
 */
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.IO.Compression;
using System.Linq;

namespace TormeTo.Services.CompositeService
{
	public partial class FFCompositeService : IFFCompositeService
	{
		public List<string> GetRegionalTagList(string companyCode)
		{
			Company company = companyService.GetCompany(companyCode);
			List<long> siteIDList = new List<long>();
			// For role "user" only sites from the selector count; if the selector or its SiteList
			// is null, siteIDList stays empty and no tags are returned.
			if (MyHelper.Role == "user")
			{
				ServerCompanySiteCounterSelector serverCompanySiteCounterSelector = this.GetServerCompanySiteCounterList(MyHelper.CompanyCode, MyHelper.UserName, MyHelper.Role, false, false, "");

				siteIDList = serverCompanySiteCounterSelector != null && serverCompanySiteCounterSelector.SiteList != null? serverCompanySiteCounterSelector.SiteList.Select(s => s.BranchID).ToList() : siteIDList;
			}

			else
			{
				siteIDList = ffBranchService.GetBranches(w => w.CompanyId == company.ID).Select(s => s.ID).ToList();
			}

			// Grouping by tagName and keeping the keys yields each name once, then sorted; tags
			// "North", "East", "North" give ["East", "North"].
			var regionalTagList = siteTagService.GetSiteTags(w => siteIDList.Contains(w.branchID))
																.GroupBy(s => s.tagName)
																.Select(s => s.Key)
																.OrderBy(x => x)
																.ToList();

			return regionalTagList;
		}

		/// <summary>
		/// Same as the non-user path above, but takes the Company directly and ignores the current
		/// role.
		/// </summary>
		public List<string> GetRegionalTagListWithCompany(Company company)
		{
			List<long> siteIDList = ffBranchService.GetBranches(w => w.CompanyId == company.ID)
																   .Select(s => s.ID)
																   .ToList();

			var regionalTagList = siteTagService.GetSiteTags(w => siteIDList.Contains(w.branchID))
																.GroupBy(s => s.tagName)
																.Select(s => s.Key)
																.OrderBy(x => x)
																.ToList();

			return regionalTagList;
		}

		public RegionalSiteViewModel GetRegionalTagSiteIDList(long companyID, string regionalTag)
		{
			var siteList = ffBranchService.GetBranches(w => w.CompanyId == companyID).ToList();
			RegionalSiteViewModel regionalSiteViewModel = new RegionalSiteViewModel();
			regionalSiteViewModel.SiteList = new List<FFBranch>();
			regionalSiteViewModel.SiteIDList = new List<long>();
			List<long> branchIds = siteList.Select(s => s.ID).ToList();
			// Limiting to this company's branch IDs keeps out same-named tags on other companies'
			// branches.
			var siteTags = siteTagService.GetSiteTags(w => w.tagName == regionalTag && branchIds.Contains(w.branchID));
			var branchWithTags = siteTags.Select(s => s.branchID).ToList();

			// Filtering siteList instead of mapping tag rows keeps whole branch entities, and a
			// branch with two matching tag rows still appears once.
			regionalSiteViewModel.SiteList = siteList.Where(w => branchWithTags.Contains(w.ID)).ToList();
			regionalSiteViewModel.SiteIDList = regionalSiteViewModel.SiteList.Select(s => s.ID).ToList();
			return regionalSiteViewModel;
		}

		/// <summary>
		/// No company filter here; the caller's branchIds bound the result, and a branch with
		/// duplicate tag rows is returned once per row.
		/// </summary>
		public List<long> GetSiteIDsWithTag(List<long> branchIds, string regionalTag)
		{
			var siteTags = siteTagService.GetSiteTags(w => w.tagName == regionalTag && branchIds.Contains(w.branchID));
			var branchWithTags = siteTags.Select(s => s.branchID).ToList();
			return branchWithTags;
		}

		public string GetLatestSerial(long id)
		{
			int tries = 0;
			bool done = false;
			SerialCounter serialCounterData;
			do
			{
				try
				{
					// The counter is reread on every pass, so after a conflict the loop works from
					// the reloaded values.
					serialCounterData = serialCounterService.GetSerialCounter(w => w.ID == id);
					string serial = "";
					do
					{
						// Prefix is a format string filled with SerialCount, so a prefix
						// "AB{0:D4}" with count 7 gives "AB0007".
						serial = string.Format(serialCounterData.Prefix, serialCounterData.SerialCount);
						ffCommissionService.CheckAvailable(serial);
						// The count advances after each candidate, so a taken serial moves on to
						// the next count, and the saved count is one past the returned serial.
						serialCounterData.SerialCount++;
					}
					while (ffCommissionService.CheckAvailable(serial) == false);

					// If another transaction changed the counter since the read, this save throws
					// DbUpdateConcurrencyException; the first two conflicts rerun the loop and the
					// third rethrows.
					serialCounterService.UpdateSerialCounter(serialCounterData);
					done = true;
					return serial;
				}
				catch (DbUpdateConcurrencyException ex)
				{
					// A record was updated or deleted by another transaction (or user) 
					// after we fetched its data.  EF will throw a 
					// DbUpdateConcurrencyException in this case.

					// Get the entry that failed to update
					var entry = ex.Entries.Single();
					// Refresh the entry from the database.
					entry.Reload();

					// Retry up to three times
					if (++tries >= 3)
						throw;
						// else - try the update again (loop)
				}
				catch (Exception)
				{
					// Possibly some other exception type occurred..

					// Let's abort!
					throw;
				}
			}
			while (!done);
			return null;
		}

		public List<FFCameraVerificationStatus> GetAllVerificationStatuses(string companyCode = "")
		{
			// The empty default companyCode is passed through unchanged.
			return ffCameraVerificationStatusService.GetCameraVerificationStatuses(companyCode);
		}

		public List<FFCameraVerificationStatus> GetVerificationStatuses()
		{
			List<FFCameraVerificationStatus> returnList = new List<FFCameraVerificationStatus>();

			// Everything is fetched up front so the per-camera loop does only in-memory lookups.
			var cameras = ffCameraService.GetAllCameras();
			List<long> camIDs = cameras.Select(c => c.ID).ToList();
			var csList = ffCameraSettingService.GetCameraSettings(sett => camIDs.Contains(sett.CameraId)).ToList();
			var studyReports = ffVideoStudyReportService.GetVerificationStudyReport(camIDs).ToList();
			var videoSchedules = ffVideoScheduleService.GetAllVideoSchedule().ToList();
			// The reseller name comes from the server identification row with ID 1, and is null
			// when that row is missing.
			var serverIden = serverIdentificationService.GetServerIdentification(w => w.ID == 1);

			foreach (var cam in cameras)
			{
				FFCameraVerificationStatus item = new FFCameraVerificationStatus();
				item.CompanyCode = cam.CompanyCode;
				item.CameraName = cam.CameraName;
				item.BranchName = cam.BranchName;
				item.BranchCode = cam.BranchCode;
				item.Serial = cam.Serial;
				item.CompanySerial = cam.CompanySerial;
				item.Timezone = cam.CameraSetting != null ? cam.CameraSetting.TimeZone : null;
				item.Reseller = serverIden == null ? null : serverIden.ServerName;
				item.Version = cam.CameraFirmwareVersion;
				// Online when the current timestamp minus LastHeartBeat is under 86400, so a gap
				// of 86399 is Online and 86400 Offline.
				item.OnlineStatus = Utility.ConvertToTimestamp(DateTime.Now) - (cam.LastHeartBeat) < 86400 ? "Online" : "Offline";

				// A study report makes the camera Verified whatever schedules exist.
				var studyReport = studyReports.Find(sr => sr.FFCameraId == cam.ID);
				if (studyReport != null)
				{
					item.VerificationStatus = VerificationStatus.Verified;
					item.In = studyReport.OverallAccuracyIn;
					item.Out = studyReport.OverallAccuracyOut;
					item.SampleIn = studyReport.OverallSampleSizeIn;
					item.SampleOut = studyReport.OverallSampleSizeOut;
					//latest job
					var ffVideoScheduleStudy = videoSchedules.Where(vs => vs.FFCameraId == cam.ID)
															 .OrderByDescending(o => o.ID)
															 .FirstOrDefault();
					// The thumbnail uses the schedule with the highest ID, and is left unset when
					// the camera has none.
					if (ffVideoScheduleStudy != null)
						item.ThumbnailPath = AppDomain.CurrentDomain.BaseDirectory + "FensaTix\\" + ffVideoScheduleStudy.FileName + ".jpg";
				}
				else
				{
					// Without a report, any schedule means Verifying with the latest schedule's
					// thumbnail; no schedule means New.
					if (videoSchedules.Find(vs => vs.FFCameraId == cam.ID) != null)
					{
						item.VerificationStatus = VerificationStatus.Verifying;
						var ffVideoSchedule = videoSchedules.Where(vs => vs.FFCameraId == cam.ID)
															 .OrderByDescending(o => o.ID)
															 .FirstOrDefault();
						item.ThumbnailPath = AppDomain.CurrentDomain.BaseDirectory + "FensaTix\\" + ffVideoSchedule.FileName + ".jpg";
					}
					else
					{
						item.VerificationStatus = VerificationStatus.New;
					}
				}

				returnList.Add(item);
			}

			return returnList;
		}
	}
}
