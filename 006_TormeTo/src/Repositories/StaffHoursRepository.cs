/*
 * Fetches the staff-hours rows for one branch code within a date range. The dates are turned into
 * Unix-epoch seconds, which are compared against each row's Timestamp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TormeTo.Databases;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using SimpleInjector;

namespace TormeTo.Repositories
{
    public class StaffHoursRepository : RepositoryBase<StaffHours>, IStaffHoursRepository
    {
        public StaffHoursRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }

        public List<StaffHours> getStaffHoursData(string branchCode, DateTime startDate, DateTime endDate)
        {
            // Seconds since the epoch, taken from tick arithmetic with no time-zone conversion.
            // For example, a startDate one day after the epoch gives 86400.
            long start = (startDate - new DateTime(1970, 1, 1)).Ticks / TimeSpan.TicksPerSecond;
            // Adding a day makes the upper bound exclusive at the next midnight when endDate is at
            // midnight, so all of the end day is included.
            long end = (endDate.AddDays(1) - new DateTime(1970, 1, 1)).Ticks / TimeSpan.TicksPerSecond;

            var listStaffHours = new List<StaffHours>();

            // The start bound is inclusive and the end bound exclusive. The query runs when ToList
            // is called below.
            var staffHours = dbset.Where(d => d.BranchCode == branchCode && d.Timestamp >= start && d.Timestamp < end);

            if (staffHours == null) return listStaffHours;

            return staffHours.ToList();
        }
    }
}
