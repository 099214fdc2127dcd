/*
 * Declares insertion, deletion and lookup of StaffHours records keyed by branch code.
 */
using Newtonsoft.Json;
using RestSharp;
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IStaffHoursService
    {
        void InsertStaffHourData(StaffHours data);
        void BulkInsertStaffHoursData(List<StaffHours> list);
        void DeleteStaffHoursData(long id);
        /// <summary>
        /// Matches a record by a long timestamp together with a branch code string.
        /// </summary>
        StaffHours GetStaffHoursByTimestampAndBranchCode(long timestamp, string branchCode);
        List<StaffHours> GetStaffHoursData(string branchCode, DateTime startDate, DateTime endDate);
    }
}
