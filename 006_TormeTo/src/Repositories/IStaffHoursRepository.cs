/*
 * Declares the StaffHours repository contract, fetching rows by branch code over a DateTime range.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public interface IStaffHoursRepository: IRepository<StaffHours> 
    {
        List<StaffHours> getStaffHoursData(string branchCode, DateTime startDate, DateTime endDate);
    }
}
