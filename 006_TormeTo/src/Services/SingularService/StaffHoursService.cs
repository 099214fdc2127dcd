/*
 * Adds, deletes and looks up StaffHours records through the repository, and commits each write on
 * the unit of work. Records are found either by a timestamp and branch code pair, or by a branch
 * code and date range handled by the repository.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq.Expressions;


namespace TormeTo.Services.SingularService
{
    public class StaffHoursService : IStaffHoursService
    {
        private readonly IStaffHoursRepository StaffHoursRepository;
        private readonly IUnitOfWork unitOfWork;


        public StaffHoursService(IStaffHoursRepository StaffHoursRepository, IUnitOfWork unitOfWork)
        {

            this.StaffHoursRepository = StaffHoursRepository;
            this.unitOfWork = unitOfWork;
        }

     

        public void BulkInsertStaffHoursData(List<StaffHours> list)
        {

            // Every record is added before a single Commit, so the whole list is saved together;
            // an empty list still commits.
            foreach (StaffHours data in list)
            {
                StaffHoursRepository.Add(data);
            }

            unitOfWork.Commit();
        }

        public void InsertStaffHourData(StaffHours data)
        {
            StaffHoursRepository.Add(data);
            unitOfWork.Commit();
        }

        public void DeleteStaffHoursData(long id)
        {
            // The record is loaded by id and that entity is passed to Delete before the commit.
            var staffHour = StaffHoursRepository.GetById(id);
            StaffHoursRepository.Delete(staffHour);
            unitOfWork.Commit();
        }


        public StaffHours GetStaffHoursByTimestampAndBranchCode(Int64 timestamp, string branchCode)
        {
            // Both Timestamp and BranchCode must match.
            StaffHours staffHour = StaffHoursRepository.Get(w => w.Timestamp == timestamp && w.BranchCode == branchCode);
            return staffHour;
        }

        public List<StaffHours> GetStaffHoursData(string branchCode, DateTime startDate, DateTime endDate)
        {
            List<StaffHours> staffHoursList = StaffHoursRepository.getStaffHoursData(branchCode, startDate, endDate);
            return staffHoursList;
        }


    }
}
