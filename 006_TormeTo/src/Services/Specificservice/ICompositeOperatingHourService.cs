/*
 * Contract for branch operating hours and for putting dates and operating status on camera hourly
 * values. Most operations come in pairs: one overload takes a branch id, and the other takes
 * regular and special hour lists of FFBranchOperatingHourViewModel. Branch-level reads come in
 * single-id and multiple-id forms, for both regular and special hours.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;

namespace TormeTo.Services.SpecificService
{
    public interface ICompositeOperatingHourService
    {
        List<FFBranchOperatingHourViewModel> GetMultipleBranchOperatingHour(IEnumerable<long> BranchIds);
        List<FFBranchOperatingHourViewModel> GetBranchOperatingHour(long BranchId);
        List<FFBranchOperatingHourViewModel> GetBranchSpecialOperatingHour(long BranchId);
        List<FFBranchOperatingHourViewModel> GetMultipleBranchSpecialOperatingHour(IEnumerable<long> BranchIds);
        DateTime AssignDate(DateTime dateTime, long BranchId);
        /// <summary>
        /// IsHourly defaults to true, and the status comes back as a String rather than an enum.
        /// </summary>
        String AssignOperatingStatus(DateTime dateTime, long BranchId, bool IsHourly = true);
        /// <summary>
        /// Takes the regular and special hour lists as two separate arguments, in that order,
        /// instead of a branch id.
        /// </summary>
        DateTime AssignDate(DateTime dateTime, List<FFBranchOperatingHourViewModel> operatingHours, List<FFBranchOperatingHourViewModel> specialHours);
        String AssignOperatingStatus(DateTime dateTime, List<FFBranchOperatingHourViewModel> operatingHours, List<FFBranchOperatingHourViewModel> specialHours, bool IsHourly = true);
        /// <summary>
        /// Takes a List&lt;FFCameraHourlyValue&gt; and returns one, with no branch id or hour lists
        /// passed in.
        /// </summary>
        List<FFCameraHourlyValue> AssignDateAndOperatingStatusBulk(List<FFCameraHourlyValue> cameraHourlyValue);
        List<FFBranchOperatingHourViewModel> GetSpecificDateBranchOperatingHour(long BranchId, DateTime date, bool isDaily = false);
        /// <summary>
        /// isDaily defaults to false here, as it does in the id-based overload.
        /// </summary>
        List<FFBranchOperatingHourViewModel> GetSpecificDateBranchOperatingHour(DateTime date, List<FFBranchOperatingHourViewModel> operatingHours, List<FFBranchOperatingHourViewModel> specialHours, bool isDaily = false);
    }
}
