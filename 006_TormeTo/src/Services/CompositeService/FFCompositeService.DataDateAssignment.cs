/*
 * Works out which business date a timestamped record belongs to, so that data logged after
 * midnight during an overnight opening window counts toward the previous day. It builds two
 * windows from branch hours: the one starting on the timestamp's date and the one starting the day
 * before. For each date, a special-hours row takes priority over the regular weekday row. The
 * timestamp's own date is returned unless the timestamp falls only inside the previous day's
 * window.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;
using TormeTo.Helper;
using TormeTo.ViewModel;
using System.Data.Entity.Core.Objects;
using Z.EntityFramework.Extensions;
using System.Data;
using System.Data.Entity.Infrastructure;
namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// wv must expose a timestamp member that Utility.ConvertToDateTime accepts; since wv is
        /// dynamic, a missing member fails only at run time. The result always has a zero time of
        /// day.
        /// </summary>
        private DateTime AssignDataDate(dynamic wv, List<FFBranchOperatingHour> operatingHour, List<FFBranchSpecialOperatingHour> specialHour)
        {

            var dataDateTime = Utility.ConvertToDateTime(wv.timestamp);
            var startTime2 = new FFBranchOperatingHourViewModel();
            var endTime2 = new FFBranchOperatingHourViewModel();

            // A special-hours row for the timestamp's date overrides the weekday schedule, whose
            // Day is compared with the DayOfWeek number, Sunday being 0.
            if (specialHour.Where(w => w.Date == dataDateTime.Date).Count() == 0)
            {
                // If no row matches, FirstOrDefault yields null and the day has no opening
                // window.
                startTime2 = operatingHour.Where(w => w.Day == (int)dataDateTime.DayOfWeek).Select(s => new FFBranchOperatingHourViewModel { BranchId = s.BranchId, Day = s.Day, StartTime = s.StartTime, EndTime = s.EndTime }).FirstOrDefault();
            }
            else
            {
                startTime2 = specialHour.Where(w => w.Date == dataDateTime.Date).Select(s => new FFBranchOperatingHourViewModel { BranchId = s.BranchId, Day = (int)s.Date.DayOfWeek, StartTime = s.StartTime, EndTime = s.EndTime }).FirstOrDefault();
            }

            if (startTime2 != null)
            {
                // Only the time of day from the stored hours is kept, and it is placed onto the
                // timestamp's date.
                startTime2.StartTime = new DateTime(dataDateTime.Year, dataDateTime.Month, dataDateTime.Day) + startTime2.StartTime.TimeOfDay;
                // An end earlier than the start means the window runs past midnight, so its end
                // moves to the next day; for 18:00–02:00 the end becomes tomorrow at 02:00.
                if (startTime2.EndTime.TimeOfDay < startTime2.StartTime.TimeOfDay)
                {
                    startTime2.EndTime = new DateTime(dataDateTime.AddDays(1).Year, dataDateTime.AddDays(1).Month, dataDateTime.AddDays(1).Day) + startTime2.EndTime.TimeOfDay;
                }
                else
                {
                    startTime2.EndTime = new DateTime(dataDateTime.Year, dataDateTime.Month, dataDateTime.Day) + startTime2.EndTime.TimeOfDay;
                }
            }


            // The same lookup for the previous day catches an overnight window that is still open
            // after midnight.
            if (specialHour.Where(w => w.Date == dataDateTime.AddDays(-1).Date).Count() == 0)
            {
                endTime2 = operatingHour.Where(w => w.Day == (int)dataDateTime.AddDays(-1).DayOfWeek).Select(s => new FFBranchOperatingHourViewModel { BranchId = s.BranchId, Day = s.Day, StartTime = s.StartTime, EndTime = s.EndTime }).FirstOrDefault();
            }
            else
            {
                endTime2 = specialHour.Where(w => w.Date == dataDateTime.AddDays(-1).Date).Select(s => new FFBranchOperatingHourViewModel { BranchId = s.BranchId, Day = (int)s.Date.DayOfWeek, StartTime = s.StartTime, EndTime = s.EndTime }).FirstOrDefault();
            }

            if (endTime2 != null)
            {
                endTime2.StartTime = new DateTime(dataDateTime.AddDays(-1).Year, dataDateTime.AddDays(-1).Month, dataDateTime.AddDays(-1).Day) + endTime2.StartTime.TimeOfDay;
                if (endTime2.EndTime.TimeOfDay < endTime2.StartTime.TimeOfDay)
                {
                    endTime2.EndTime = new DateTime(dataDateTime.Year, dataDateTime.Month, dataDateTime.Day) + endTime2.EndTime.TimeOfDay;
                }
                else
                {
                    endTime2.EndTime = new DateTime(dataDateTime.AddDays(-1).Year, dataDateTime.AddDays(-1).Month, dataDateTime.AddDays(-1).Day) + endTime2.EndTime.TimeOfDay;
                }
            }

            // Both bounds are inclusive. Example: yesterday 18:00–02:00, today 10:00–22:00,
            // timestamp today 01:30. Today's window misses, but yesterday's window runs from
            // yesterday 18:00 to today 02:00 and holds it, so yesterday's date is returned.
            if (startTime2 != null && dataDateTime >= startTime2.StartTime && dataDateTime <= startTime2.EndTime)
            {
                return new DateTime(dataDateTime.Year, dataDateTime.Month, dataDateTime.Day);
            }
            else if (endTime2 != null && dataDateTime >= endTime2.StartTime && dataDateTime <= endTime2.EndTime)
            {
                return new DateTime(dataDateTime.AddDays(-1).Year, dataDateTime.AddDays(-1).Month, dataDateTime.AddDays(-1).Day);
            }
            else
            {
                // Timestamps outside both windows, or with no hours found, fall back to their own
                // date.
                return new DateTime(dataDateTime.Year, dataDateTime.Month, dataDateTime.Day);
            }
        }
    }
}
