/*
 * Saves a site's details, its weekly operating hours, its special operating hours and its tags,
 * and also adds, removes and reads individual special-hour entries. SiteDetails runs four
 * TransactionScope stages in a fixed order: insert or update the branch, replace the weekly hours,
 * replace the special hours, then replace the tags. Every later stage depends on the branch ID
 * that the first stage produces. Each stage commits on its own, so unless the caller already holds
 * an ambient transaction, a failure in a later stage does not undo the stages before it. The add
 * and remove methods act on one special-hour row, found by branch and date, while the two
 * GetWorkingDays methods copy a loaded branch into a view model through AutoMapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using System.Web;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using AutoMapper;
using System.Globalization;
using LinqKit;
using Itenso.TimePeriod;


namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService:IFFCompositeService
    {
        /// <summary>
        /// Adds a branch when branchID is 0 and otherwise updates that branch. companyID is read
        /// only on the add path. The method returns Status.OK only after all four stages succeed,
        /// and every failure produces a failure Status rather than an exception.
        /// </summary>
        public Status SiteDetails(SiteDetailsVM branchCamera, long companyID = 0, long branchID = 0)
        {
            // Before anything is written, the request is rejected if any day is missing a start or
            // end time, even a day marked as not working.
            foreach (var workingDays in branchCamera.days)
            {
                if (workingDays.StartTime.IsNullOrEmpty() || workingDays.EndTime.IsNullOrEmpty())
                    return Status.BRANCH_OPERATING_HOUR_CONFIGURE_FAILED;
            }
            var result = "";
            double size;
            double lat;
            double longi;
            var isSize = Double.TryParse(branchCamera.branch.FloorSize.ToString(), out size);
            var isLat = Double.TryParse(branchCamera.branch.Latitude.ToString(), out lat);
            var isLong = Double.TryParse(branchCamera.branch.Longitude.ToString(), out longi);
            // After stage one this holds the branch ID. Each later stage runs only when it is
            // nonzero.
            long someDate = 0;
            // Built in stage one and read by stage two for the BranchId and Branch of the weekly
            // rows. Stages three and four reload it from the store.
            FFBranch branch_toAdd = null;
            // Required joins an ambient transaction if there is one, and otherwise starts a new
            // ReadCommitted transaction that covers only this stage.
            using (var transaction = new TransactionScope(TransactionScopeOption.Required,
                                    new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted }))

            {
                try
                {//company CRUD
                    Company company = new Company();

                    FFBranch aData = new FFBranch();
                    // On the add path the company comes from companyID. On the update path it
                    // comes from the stored branch's CompanyId.
                    if (branchID == 0)
                    {
                        //ADD NEW
                        company = companyService.GetCompany(companyID);
                        aData = ffBranchService.GetBranch(w => w.BranchCode == branchCamera.branch.BranchCode && w.CompanyId == company.ID);
                    }
                    else
                    {
                        //UPDATE
                        aData = ffBranchService.GetBranch(w => w.ID == branchID);
                        // If no branch has branchID, aData is null and this line throws. The catch
                        // below turns that into BRANCH_OPERATING_HOUR_CONFIGURE_FAILED.
                        company = companyService.GetCompany(aData.CompanyId);
                    }

                    // Gathers every incoming field in one place. The add path saves this object
                    // directly, and the update path copies its values onto the stored entity.
                    branch_toAdd = new FFBranch();
                    branch_toAdd.BranchName = branchCamera.branch.BranchName;
                    branch_toAdd.BranchCode = branchCamera.branch.BranchCode;
                    branch_toAdd.Company = company;
                    branch_toAdd.Country = branchCamera.branch.Country;
                    branch_toAdd.CountryAbbr = branchCamera.branch.CountryAbbr;
                    branch_toAdd.Latitude = branchCamera.branch.Latitude;
                    branch_toAdd.Longitude = branchCamera.branch.Longitude;
                    branch_toAdd.FloorSize = branchCamera.branch.FloorSize;
                    branch_toAdd.StoreType = branchCamera.branch.StoreType;
                    branch_toAdd.Timezone = branchCamera.branch.Timezone;
                    branch_toAdd.KeyCode = branchCamera.branch.KeyCode;
                    branch_toAdd.IsDeleted = false;
                    branch_toAdd.timeServerAddress = branchCamera.branch.timeServerAddress;
                    branch_toAdd.isLocalTimeServer = branchCamera.branch.isLocalTimeServer;
                    branch_toAdd.DownloadSpeed = branchCamera.branch.DownloadSpeed;
                    branch_toAdd.UploadSpeed = branchCamera.branch.UploadSpeed;
                    branch_toAdd.VideoUploadStartTime = branchCamera.branch.VideoUploadStartTime;
                    branch_toAdd.VideoUploadEndTime = branchCamera.branch.VideoUploadEndTime;
                    //ITSettings
                    branch_toAdd.DNS1 = branchCamera.ITSettings.DNS1;
                    branch_toAdd.DNS2 = branchCamera.ITSettings.DNS2;
                    branch_toAdd.isProxy = branchCamera.ITSettings.isProxy;
                    branch_toAdd.ProxyAddress = branchCamera.ITSettings.ProxyAddress;
                    branch_toAdd.ProxyPort = branchCamera.ITSettings.ProxyPort;
                    branch_toAdd.ProxyUsername = branchCamera.ITSettings.ProxyUsername;
                    branch_toAdd.ProxyPassword = branchCamera.ITSettings.ProxyPassword;
                    branch_toAdd.DNS1 = branchCamera.ITSettings.DNS1;
                    branch_toAdd.DNS2 = branchCamera.ITSettings.DNS2;
                    branch_toAdd.Subnet = branchCamera.ITSettings.Subnet;
                    branch_toAdd.Gateway = branchCamera.ITSettings.Gateway;
                    branch_toAdd.MTU = branchCamera.ITSettings.MTU;
                    branch_toAdd.MinDwellThreshold = branchCamera.branch.MinDwellThreshold;
                    branch_toAdd.MaxDwellThreshold = branchCamera.branch.MaxDwellThreshold;

                    //For Daylight Saving
                    if (branchCamera.branch.Timezone.Contains("tmz"))
                    {
                        //没有更改时，将Time Zone格式直接保存入库.
                        branch_toAdd.Offset = branchCamera.branch.Timezone;
                    }
                    else
                    {
                        // Any timezone string without "tmz" is treated as an Olson zone name and
                        // converted into the tmz offset form, so Offset is always stored in that
                        // form. A null Timezone throws at the Contains check above, and the catch
                        // handles it.
                        TimeZoneInfo DataDate1 = TormeTo.Helper.Utility.OlsonTimeZoneToTimeZoneInfo(branchCamera.branch.Timezone);
                        ///tmz+8.5
                        branch_toAdd.Offset = TormeTo.Helper.Utility.ToTmzOffset(DataDate1);
                    }

                    // The editor is taken from the current user name, and the timestamp is the
                    // server's local time.
                    branch_toAdd.UpdatedBy = userService.GetUser(MyHelper.UserName);
                    branch_toAdd.UpdatedDateTime = DateTime.Now;
                    if (branchID == 0)
                    {
                        // CreateNewBranch returns the new ID, and that ID becomes branchID for the
                        // operating-hour, special-hour and tag stages.
                        someDate = ffBranchService.CreateNewBranch(branch_toAdd);
                        branchID = (long)someDate;
                    }
                    else
                    {
                        branch_toAdd.ID = branchID;
                        // The update loads the stored entity and writes the new values onto it,
                        // instead of saving the freshly built branch_toAdd.
                        var branch = ffBranchService.GetBranch(branchID);
                        branch.ID = branchID;
                        branch.BranchName = branch_toAdd.BranchName;
                        branch.BranchCode = branch_toAdd.BranchCode;
                        branch.Company = company;
                        branch.Country = branch_toAdd.Country;
                        branch.CountryAbbr = branch_toAdd.CountryAbbr;
                        branch.Latitude = branch_toAdd.Latitude;
                        branch.Longitude = branch_toAdd.Longitude;
                        branch.FloorSize = branch_toAdd.FloorSize;
                        branch.StoreType = branch_toAdd.StoreType;
                        branch.Timezone = branch_toAdd.Timezone;
                        branch.Offset = branch_toAdd.Offset;
                        branch.UpdatedBy = branch_toAdd.UpdatedBy;
                        branch.UpdatedDateTime = branch_toAdd.UpdatedDateTime;
                        branch.deleteDate = branch_toAdd.deleteDate;
                        branch.IsDeleted = branch_toAdd.IsDeleted;
                        branch.isLocalTimeServer = branch_toAdd.isLocalTimeServer;
                        branch.timeServerAddress = branch_toAdd.timeServerAddress;
                        branch.KeyCode = branch_toAdd.KeyCode;
                        branch.DownloadSpeed = branch_toAdd.DownloadSpeed;
                        branch.UploadSpeed = branch_toAdd.UploadSpeed;
                        branch.VideoUploadStartTime = branch_toAdd.VideoUploadStartTime;
                        branch.VideoUploadEndTime = branch_toAdd.VideoUploadEndTime;
                        //ITSettings
                        branch.DNS1 = branch_toAdd.DNS1;
                        branch.DNS2 = branch_toAdd.DNS2;
                        branch.isProxy = branch_toAdd.isProxy;
                        branch.ProxyAddress = branch_toAdd.ProxyAddress;
                        branch.ProxyPort = branch_toAdd.ProxyPort;
                        branch.ProxyUsername = branch_toAdd.ProxyUsername;
                        branch.ProxyPassword = branch_toAdd.ProxyPassword;
                        branch.DNS1 = branchCamera.ITSettings.DNS1;
                        branch.DNS2 = branchCamera.ITSettings.DNS2;
                        branch.Subnet = branchCamera.ITSettings.Subnet;
                        branch.Gateway = branchCamera.ITSettings.Gateway;
                        branch.MTU = branchCamera.ITSettings.MTU;
                        branch.MinDwellThreshold = branchCamera.branch.MinDwellThreshold;
                        branch.MaxDwellThreshold = branchCamera.branch.MaxDwellThreshold;
                        ffBranchService.UpdateBranch(branch);
                        someDate = branchID;
                    }

                    result = branch_toAdd.BranchCode;
                    transaction.Complete();

                }
                catch (Exception ex)
                {
                    // Disposing without calling Complete rolls back whatever this stage wrote.
                    transaction.Dispose();
                    branchID = 0;
                    return Status.BRANCH_OPERATING_HOUR_CONFIGURE_FAILED;
                }
            }

            // Stage two replaces the weekly hours for the branch whose ID came from stage one.
            if (someDate != 0)
            {
                using (var transaction = new TransactionScope(TransactionScopeOption.Required,
                    new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted }))

                {
                    try
                    {//opertaing hour crud
                        // All existing weekly rows are deleted first. Any failure before Complete,
                        // including the early return on equal times below, rolls this delete back.
                        ffBranchOperatingHourService.DeleteBranchOperatingHours(branchID);
                        List<FFBranchOperatingHour> opList = new List<FFBranchOperatingHour>();
                        List<FFBranchOperatingHour> operatingHourWithDiffOpenCloseTime = new List<FFBranchOperatingHour>();
                        List<FFBranchOperatingHour> InsertOperatingHourWithDiffOpenCloseTime = new List<FFBranchOperatingHour>();

                        foreach (var item in branchCamera.days)
                        {
                            FFBranchOperatingHour op = new FFBranchOperatingHour();
                            op.BranchId = branchID;
                            // A day value of 7 is stored as 0, so stored days run from 0 to 6,
                            // which is the range the grouping loop below scans.
                            op.Day = item.Day == 7 ? 0 : item.Day;
                            op.isDayOff = !item.isWorking;
                            // Parsing a time-only "HH:mm" string gives that time on the current
                            // date, so every row shares one date and the rows compare against each
                            // other correctly.
                            op.StartTime = DateTime.ParseExact(item.StartTime, "HH:mm", CultureInfo.InvariantCulture);

                            // A closing time of "00:00" is stored as 23:59 on the same date. For
                            // example, 09:00–00:00 becomes 09:00–23:59 instead of an end that
                            // falls before the start.
                            if (item.EndTime == "00:00")
                                op.EndTime = DateTime.ParseExact("23:59", "HH:mm", CultureInfo.InvariantCulture);
                            else
                                op.EndTime = DateTime.ParseExact(item.EndTime, "HH:mm", CultureInfo.InvariantCulture);

                            // The check compares the raw strings, so "00:00"–"00:00" is rejected
                            // even though EndTime was rewritten above. Returning here skips
                            // Complete, which rolls back the earlier delete.
                            if (item.StartTime == item.EndTime)
                                return Status.BRANCH_OPERATING_HOUR_CONFIGURE_FAILED;
                            // Overnight hours move the end to the next day. For example,
                            // 22:00–02:00 becomes 22:00 today to 02:00 tomorrow, and an overnight
                            // "00:00" end becomes 23:59 tomorrow.
                            if (item.isOvernight)
                            {
                                DateTime nextday = op.EndTime.AddDays(1);
                                op.EndTime = nextday;
                            }
                            opList.Add(op);
                        }

                        //Sort Operating Hours for same day with different open close duration.
                        for (int i = 0; i < 7; i++)
                        {
                            // Every day from 0 to 6 must be present in the request. If a day has
                            // no entry, the else branch below reads item_with_diff_opclose[0] on
                            // an empty list, which throws, and the catch returns the failure
                            // status.
                            var item_with_diff_opclose = opList.FindAll(x => x.Day == i).ToList();

                            // A day with several entries is merged. The first entry seeds the
                            // growing range, and each entry, the first included, either extends
                            // that range or is saved as its own row.
                            if (item_with_diff_opclose.Count() > 1)
                            {
                                TimeRange tRange = new TimeRange(item_with_diff_opclose[0].StartTime, item_with_diff_opclose[0].EndTime); // expnaded range
                                // Merging follows list order, and each entry is tested only
                                // against the range as it stands at that point. For example,
                                // 09:00–12:00, 11:00–14:00 and 18:00–20:00 produce 09:00–14:00
                                // plus a separate 18:00–20:00 row.
                                foreach (var itemtime in item_with_diff_opclose)
                                {
                                    TimeRange tRange2 = new TimeRange(itemtime.StartTime, itemtime.EndTime); // compared Range
                                    if (tRange.OverlapsWith(tRange2)) // Combind Time Range When Overlap
                                    {
                                        tRange.ExpandTo(tRange2); // compared Range is Expanded to to the expanded longest range
                                    }
                                    else
                                    {
                                        FFBranchOperatingHour _tempOperatingHour = new FFBranchOperatingHour();  // add the compared Range to the list , these time range are not overlapped 
                                        _tempOperatingHour.Branch = branch_toAdd;
                                        _tempOperatingHour.BranchId = branch_toAdd.ID;
                                        _tempOperatingHour.Day = item_with_diff_opclose[0].Day == 7 ? 0 : item_with_diff_opclose[0].Day;
                                        _tempOperatingHour.isDayOff = item_with_diff_opclose[0].isDayOff;
                                        _tempOperatingHour.StartTime = tRange2.Start;
                                        _tempOperatingHour.EndTime = tRange2.End;

                                        InsertOperatingHourWithDiffOpenCloseTime.Add(_tempOperatingHour);
                                    }

                                }

                                // The merged range is always added after the loop, so a day with
                                // several entries produces one merged row plus one row for each
                                // entry that did not overlap.
                                FFBranchOperatingHour tempOperatingHour = new FFBranchOperatingHour(); // add the expanded Range
                                tempOperatingHour.Branch = branch_toAdd;
                                tempOperatingHour.BranchId = branch_toAdd.ID;
                                tempOperatingHour.Day = item_with_diff_opclose[0].Day == 7 ? 0 : item_with_diff_opclose[0].Day;
                                tempOperatingHour.isDayOff = item_with_diff_opclose[0].isDayOff;
                                tempOperatingHour.StartTime = tRange.Start;
                                tempOperatingHour.EndTime = tRange.End;

                                InsertOperatingHourWithDiffOpenCloseTime.Add(tempOperatingHour);
                            }
                            else
                            {
                                // With a single entry for the day, that entry is copied unchanged.
                                FFBranchOperatingHour tempOperatingHour = new FFBranchOperatingHour();
                                tempOperatingHour.Branch = branch_toAdd;
                                tempOperatingHour.BranchId = branch_toAdd.ID;
                                tempOperatingHour.Day = item_with_diff_opclose[0].Day == 7 ? 0 : item_with_diff_opclose[0].Day;
                                tempOperatingHour.isDayOff = item_with_diff_opclose[0].isDayOff;
                                tempOperatingHour.StartTime = item_with_diff_opclose[0].StartTime;
                                tempOperatingHour.EndTime = item_with_diff_opclose[0].EndTime;

                                InsertOperatingHourWithDiffOpenCloseTime.Add(tempOperatingHour);
                            }
                        }
                        // All weekly rows are written in one bulk call after every day has been
                        // processed.
                        ffBranchOperatingHourService.CreateBranchOperatingHourBulk(InsertOperatingHourWithDiffOpenCloseTime);
                        transaction.Complete();

                    }
                    catch (Exception ex)
                    {
                        transaction.Dispose();
                        branchID = 0;
                        return Status.BRANCH_OPERATING_HOUR_CONFIGURE_FAILED;
                    }
                }

            }
            else
            {
                branchID = 0;
                return Status.BRANCH_OPERATING_HOUR_CONFIGURE_FAILED;
            }


            // Stage three replaces the special operating hours. It runs under the same branch-ID
            // condition as stage two.
            if (someDate != 0)
            {
                using (var transaction = new TransactionScope(TransactionScopeOption.Required,
                        new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted }))

                {
                    try
                    {//special holiday crud
                        // The branch is reloaded so that its Company and that company's Setting
                        // are available to choose the date format.
                        branch_toAdd = ffBranchService.GetBranch(w => w.ID == someDate);
                        // A null list leaves the existing special hours untouched. An empty list
                        // deletes all of them and adds nothing.
                        if (branchCamera.specialOperatingHours != null)
                        {
                            var special = ffBranchSpecialOperatingHourService.GetSiteSpecialOperatingHourList(w => w.BranchId == branchID).ToList();
                            ffBranchSpecialOperatingHourService.bulkDeleteBranchSpecialOperatingHourID(special);
                            List<FFBranchSpecialOperatingHour> operatingHourWithDiffOpenCloseTime = new List<FFBranchSpecialOperatingHour>();

                            foreach (var item in branchCamera.specialOperatingHours)
                            {
                                // Entries flagged with isDeleted of 1 are skipped, so the delete
                                // above removes them and they are not recreated.
                                if (item.isDeleted != 1)
                                {
                                    // StringDate is used in preference to Date. The format is
                                    // dd/MM/yyyy when the company has no Setting or its DateFormat
                                    // is "dateFirst", and MM/dd/yyyy otherwise. A null provider
                                    // means the current culture is used.
                                    string stringToParse = item.StringDate != null ? item.StringDate : item.Date;
                                    DateTime dateForCheck = DateTime.ParseExact(stringToParse, branch_toAdd.Company.Setting == null || branch_toAdd.Company.Setting.DateFormat == "dateFirst" ? "dd/MM/yyyy" : "MM/dd/yyyy", null);
                                    // If a date has more than one time pair, the pairs go through
                                    // the merge path. Otherwise the single pair is saved directly.
                                    if (item.StartTime.Count() > 1)
                                    {
                                        List<FFBranchSpecialOperatingHour> opList = new List<FFBranchSpecialOperatingHour>();
                                        List<FFBranchSpecialOperatingHour> sortOpList = new List<FFBranchSpecialOperatingHour>();
                                        for (int i = 0; i < item.StartTime.Count(); i++)
                                        {
                                            // When StringStartTime or StringEndTime is set, it
                                            // replaces the array value for every index i.
                                            string StartTimeString = item.StringStartTime != null ? item.StringStartTime : item.StartTime[i];
                                            string EndTimeString = item.StringEndTime != null ? item.StringEndTime : item.EndTime[i];

                                            // Convert.ToDateTime parses the time using the current
                                            // culture, and a time-only string lands on the current
                                            // date.
                                            DateTime StartTime = Convert.ToDateTime(StartTimeString);
                                            DateTime EndTime = Convert.ToDateTime(EndTimeString);
                                            FFBranchSpecialOperatingHour op = new FFBranchSpecialOperatingHour();
                                            op.BranchId = (long)someDate;
                                            op.isDayOff = item.isDayOff;
                                            op.StartTime = StartTime;
                                            // An end time earlier than the start is treated as
                                            // running past midnight. For example, 22:00–02:00 gets
                                            // an end of 02:00 on the next day.
                                            if (StartTime > EndTime)
                                            {
                                                op.EndTime = EndTime.AddDays(1);
                                            }
                                            else
                                            {
                                                op.EndTime = EndTime;
                                            }
                                            op.Date = dateForCheck;
                                            op.Comment = item.Comment;
                                            opList.Add(op);
                                        }
                                        // Conbine
                                        for (int i = 0; i < opList.Count - 1; i++)
                                        {
                                            // When two ranges overlap, entry i grows to cover
                                            // both, entry j is removed, and j is reset to i, so
                                            // the scan starts again from i+1 against the larger
                                            // range. For example, 09–11, 13–15 and 10–14 become
                                            // 09–14 and then 09–15, leaving a single row.
                                            for (int j = i + 1; j < opList.Count; j++)
                                            {
                                                TimeRange tRange = new TimeRange(opList[i].StartTime, opList[i].EndTime);
                                                TimeRange compTRange = new TimeRange(opList[j].StartTime, opList[j].EndTime);
                                                if (tRange.OverlapsWith(compTRange))
                                                {
                                                    tRange.ExpandTo(compTRange);
                                                    opList[i].StartTime = tRange.Start;
                                                    opList[i].EndTime = tRange.End;
                                                    opList.RemoveAt(j);
                                                    j = i;
                                                }

                                            }
                                            // Each index i that survives the scan is kept in
                                            // order, so sortOpList receives one row for each pass
                                            // of the outer loop.
                                            sortOpList.Add(opList[i]);
                                        }
                                        // The outer loop stops before the last index, so the final
                                        // row of opList is appended here when it was not merged.
                                        // For example, 09–10 and 12–13 yield 09–10 from the loop
                                        // and 12–13 from this step.
                                        if (opList.Count > sortOpList.Count)
                                        {
                                            sortOpList.Add(opList[opList.Count - 1]);
                                        }
                                        foreach (var op in sortOpList)
                                        {
                                            // Special rows are saved one at a time, and all of
                                            // them belong to this stage's transaction.
                                            ffBranchSpecialOperatingHourService.CreateBranchSpecialOperatingHour(op);
                                        }

                                    }
                                    else
                                    {
                                        // If the StartTime array is empty and StringStartTime is
                                        // null, index 0 throws, and the catch below returns the
                                        // failure status.
                                        string StartTimeString = item.StringStartTime != null ? item.StringStartTime : item.StartTime[0];
                                        string EndTimeString = item.StringEndTime != null ? item.StringEndTime : item.EndTime[0];
                                        DateTime StartTime = Convert.ToDateTime(StartTimeString);
                                        DateTime EndTime = Convert.ToDateTime(EndTimeString);
                                        FFBranchSpecialOperatingHour op = new FFBranchSpecialOperatingHour();
                                        op.BranchId = (long)someDate;
                                        op.isDayOff = item.isDayOff;
                                        op.StartTime = StartTime;
                                        // The same past-midnight rule as in the merge path is
                                        // applied here, in a single expression.
                                        op.EndTime = StartTime > EndTime ? EndTime.AddDays(1) : EndTime;
                                        op.Date = dateForCheck;
                                        op.Comment = item.Comment;
                                        ffBranchSpecialOperatingHourService.CreateBranchSpecialOperatingHour(op);
                                    }

                                }

                            }
                        }

                        transaction.Complete();
                    }
                    catch (Exception ex)
                    {
                        transaction.Dispose();
                        branchID = 0;
                        return Status.BRANCH_OPERATING_HOUR_CONFIGURE_FAILED;
                    }
                }
            }
            else
            {
                branchID = 0;
                return Status.BRANCH_OPERATING_HOUR_CONFIGURE_FAILED;
            }


            if (someDate != 0)
            {
                using (var transaction = new TransactionScope(TransactionScopeOption.Required,
                new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted }))
                {
                    try
                    {//branch tags crud
                        // Stage four replaces the tags. It runs under the same branch-ID condition
                        // as the previous stages.
                        branch_toAdd = ffBranchService.GetBranch(w => w.ID == someDate);

                        //store branch visible tags
                        siteTagService.DeleteSiteTagByBranchID(branchID);
                        // The delete above runs unconditionally, so a null tag list leaves the
                        // branch with no tags. This differs from special hours, where null keeps
                        // the existing rows.
                        if (branchCamera.siteTags != null)
                        {
                            foreach (var item in branchCamera.siteTags)
                            {
                                SiteTag newTags = new SiteTag();
                                // One SiteTag row is created for each string exactly as given, and
                                // repeated names are not filtered out.
                                newTags.branchID = branchID;
                                newTags.tagName = item;
                                siteTagService.CreateSiteTag(newTags);
                            }
                        }

                        transaction.Complete();
                    }
                    catch (Exception ex)
                    {
                        transaction.Dispose();
                        branchID = 0;
                        // A tag failure returns its own status, BRANCH_TAG_CREATE_FAILED, and only
                        // this stage is rolled back.
                        return Status.BRANCH_TAG_CREATE_FAILED;
                    }
                }
            }
            else
            {
                branchID = 0;
                return Status.BRANCH_OPERATING_HOUR_CONFIGURE_FAILED;
            }

            // This point is reached only when all four stages have committed.
            return Status.OK;
        }

        /// <summary>
        /// Adds one special-hour row for a single date. The branch must match both id and
        /// BranchCode, and only one row may exist per branch and date.
        /// </summary>
        public Status AddSpecialOperatingHour(long id, string BranchCode, SpecialOperatingHourVM data)
        {

            FFBranch branch = ffBranchService.GetBranch(w => w.ID == id && w.BranchCode == BranchCode);
            if (branch == null)
            {
                return Status.BRANCH_NOT_FOUND;
            }
            DateTime date = new DateTime();
            try
            {
                // Day-first is tried first, so a string whose first two parts are both 12 or less
                // is always read as day-first. Month-first is used only when the day-first parse
                // throws.
                date = DateTime.ParseExact(data.StringDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            }
            catch
            {
                // If the month-first parse also fails, the exception leaves the method, because
                // this code sits outside the transaction's try block.
                date = DateTime.ParseExact(data.StringDate, "MM/dd/yyyy", CultureInfo.InvariantCulture);
            }

            // The duplicate check runs before the transaction opens. An existing row for the same
            // branch and date returns BRANCH_SPECIAL_OPERATING_HOUR_EXISTS.
            FFBranchSpecialOperatingHour specialOperatingHour = ffBranchSpecialOperatingHourService.GetBranchSpecialOperatingHour(w => w.BranchId == branch.ID && w.Date == date);
            if (specialOperatingHour != null)
            {
                return Status.BRANCH_SPECIAL_OPERATING_HOUR_EXISTS;
            }


            using (var transaction = new TransactionScope(TransactionScopeOption.Required,
                   new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted }))

            {
                try
                {
                    FFBranchSpecialOperatingHour s = new FFBranchSpecialOperatingHour();
                    s.Branch = branch;
                    s.Date = date;
                    s.isDayOff = data.isDayOff;
                    // The times are parsed on the current date with no next-day adjustment, so an
                    // end earlier than the start is saved exactly as parsed. A malformed time is
                    // caught and returns BRANCH_ADD_SPECIAL_OPERATING_HOUR_FAILED.
                    s.StartTime = DateTime.ParseExact(data.StringStartTime, "HH:mm", CultureInfo.InvariantCulture);
                    s.EndTime = DateTime.ParseExact(data.StringEndTime, "HH:mm", CultureInfo.InvariantCulture);
                    s.Comment = data.Comment;
                    ffBranchSpecialOperatingHourService.CreateBranchSpecialOperatingHour(s);
                    transaction.Complete();
                }
                catch (Exception ex)
                {
                    transaction.Dispose();
                    return Status.BRANCH_ADD_SPECIAL_OPERATING_HOUR_FAILED;
                }
            }
            return Status.OK;

        }

        /// <summary>
        /// Deletes the special-hour row for one date of the branch found by id.
        /// </summary>
        public Status RemoveSpecialOperatingHour(long id, string BranchCode, SpecialOperatingHourVM data)
        {

            FFBranch branch = ffBranchService.GetBranch(w => w.ID == id);
            if (branch == null)
            {
                return Status.BRANCH_NOT_FOUND;
            }
            // Only the dd/MM/yyyy format is accepted here. A string in any other format throws out
            // of the method before the transaction starts.
            DateTime date = DateTime.ParseExact(data.Date, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            // A missing row is reported as BRANCH_SPECIAL_OPERATING_HOUR_NOT_EXISTS, and nothing
            // is deleted.
            FFBranchSpecialOperatingHour specialOperatingHour = ffBranchSpecialOperatingHourService.GetBranchSpecialOperatingHour(w => w.BranchId == branch.ID && w.Date == date);
            if (specialOperatingHour == null)
            {
                return Status.BRANCH_SPECIAL_OPERATING_HOUR_NOT_EXISTS;
            }

            using (var transaction = new TransactionScope(TransactionScopeOption.Required,
                   new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted }))

            {
                try
                {
                    // A failed delete is rolled back and reported as
                    // BRANCH_REMOVE_SPECIAL_OPERATING_HOUR_FAILED.
                    ffBranchSpecialOperatingHourService.DeleteBranchSpecialOperatingHour(specialOperatingHour);
                    transaction.Complete();
                }
                catch (Exception ex)
                {
                    transaction.Dispose();
                    return Status.BRANCH_REMOVE_SPECIAL_OPERATING_HOUR_FAILED;
                }

            }
            return Status.OK;
        }

        /// <summary>
        /// Follows the same steps as RemoveSpecialOperatingHour: find the branch by ID, parse a
        /// day-first date, find the row for that date, then delete it inside a transaction.
        /// </summary>
        public Status RemoveSiteSpecialOperatingHour(long branchID, SpecialOperatingHourVM data)
        {

            FFBranch branch = ffBranchService.GetBranch(w => w.ID == branchID);
            if (branch == null)
            {
                return Status.BRANCH_NOT_FOUND;
            }
            // As in the method above, a date not in dd/MM/yyyy form throws out of the method.
            DateTime date = DateTime.ParseExact(data.Date, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            FFBranchSpecialOperatingHour specialOperatingHour = ffBranchSpecialOperatingHourService.GetBranchSpecialOperatingHour(w => w.BranchId == branch.ID && w.Date == date);
            if (specialOperatingHour == null)
            {
                return Status.BRANCH_SPECIAL_OPERATING_HOUR_NOT_EXISTS;
            }

            using (var transaction = new TransactionScope(TransactionScopeOption.Required,
                   new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted }))

            {
                try
                {
                    ffBranchSpecialOperatingHourService.DeleteBranchSpecialOperatingHour(specialOperatingHour);
                    transaction.Complete();
                }
                catch (Exception ex)
                {
                    transaction.Dispose();
                    return Status.BRANCH_REMOVE_SPECIAL_OPERATING_HOUR_FAILED;
                }

            }
            return Status.OK;
        }

        /// <summary>
        /// Fills the given model in place and returns nothing. The lookup uses model.BranchId and
        /// model.BranchCode, and the model is left unchanged when the code is empty or no branch
        /// matches.
        /// </summary>
        public void GetWorkingDays(long id, string branchCode, FFOperatingHourVM model)
        {
            if (!string.IsNullOrEmpty(model.BranchCode))
            {
                FFBranch branch = ffBranchService.GetBranch(w => w.ID == model.BranchId && w.BranchCode == model.BranchCode);
                if (branch != null)
                {

                    // The branch's weekly and special hours are converted to view models by
                    // AutoMapper, using maps that must already be configured.
                    model.WorkingDays = Mapper.Map<List<OperatingHourVM>>(branch.OperatingHours);
                    model.SpecialDays = Mapper.Map<List<SpecialOperatingHourVM>>(branch.SpecialOperatingHours);
                    model.BranchName = branch.BranchName;
                    model.CountryAbbr = branch.CountryAbbr;
                    model.StoreType = branch.StoreType;
                    model.Lat = branch.Latitude;
                    model.Long = branch.Longitude;
                    model.ShopFloorSize = branch.FloorSize;
                    model.Timezone = branch.Timezone;

                }

            }



        }

        /// <summary>
        /// Does the same as GetWorkingDays but matches on model.BranchId alone, so any branch with
        /// that ID is returned whatever its code.
        /// </summary>
        public void GetWorkingDaysById(long id, FFOperatingHourVM model)
        {
            //No validation, allow to get hidden branch data as well
            bool allowHiddenBranch = true;
            FFBranch branch = ffBranchService.GetBranch(w => w.ID == model.BranchId);
            if (branch != null)
            {

                // The fields filled here match those in GetWorkingDays, so the two methods give
                // the same view for the same branch.
                model.WorkingDays = Mapper.Map<List<OperatingHourVM>>(branch.OperatingHours);
                model.SpecialDays = Mapper.Map<List<SpecialOperatingHourVM>>(branch.SpecialOperatingHours);
                model.BranchName = branch.BranchName;
                model.CountryAbbr = branch.CountryAbbr;
                model.StoreType = branch.StoreType;
                model.Lat = branch.Latitude;
                model.Long = branch.Longitude;
                model.ShopFloorSize = branch.FloorSize;
                model.Timezone = branch.Timezone;

            }





        }
    }
}
