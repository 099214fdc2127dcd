using System;
using System.Collections.Generic;
using TormeTo.Services.SpecificService;
using TormeTo.ViewModel;
using Xunit;

namespace TormeTo.Services.Tests
{
    /// <summary>
    /// Whether a branch is open at an hour, and which date the hour belongs to, from its weekly
    /// hours and its special hours for a date (CompositeOperatingHourService.AssignOperatingStatus
    /// and AssignDate, given the hours as lists).
    /// </summary>
    public class SpecialOperatingHourTests
    {
        [Fact]
        public void ABranchOpenLateOnASpecialDateIsOpenInTheEvening()
        {
            var service = new CompositeOperatingHourService(null, null, null, null);
            // Tuesdays 09:00 to 17:00; on Tuesday 31 December 2024 it opens 20:00 to 01:00 instead.
            var weekly = new List<FFBranchOperatingHourViewModel>
            {
                new FFBranchOperatingHourViewModel { Day = 2, StartTime = new DateTime(2024, 1, 2, 9, 0, 0), EndTime = new DateTime(2024, 1, 2, 17, 0, 0) }
            };
            var special = new List<FFBranchOperatingHourViewModel>
            {
                new FFBranchOperatingHourViewModel { Day = 2, Date = new DateTime(2024, 12, 31), StartTime = new DateTime(2024, 12, 31, 20, 0, 0), EndTime = new DateTime(2024, 12, 31, 1, 0, 0) }
            };

            Assert.Equal("Opened", service.AssignOperatingStatus(new DateTime(2024, 12, 31, 21, 0, 0), weekly, special, true));
            Assert.Equal("Closed", service.AssignOperatingStatus(new DateTime(2024, 12, 31, 10, 0, 0), weekly, special, true));
        }

        [Fact]
        public void AnHourOfADayWithoutWeeklyHoursKeepsItsOwnDate()
        {
            var service = new CompositeOperatingHourService(null, null, null, null);
            // Tuesdays 09:00 to 17:00 only; Sunday 10 March 2024 has no entry.
            var weekly = new List<FFBranchOperatingHourViewModel>
            {
                new FFBranchOperatingHourViewModel { Day = 2, StartTime = new DateTime(2024, 1, 2, 9, 0, 0), EndTime = new DateTime(2024, 1, 2, 17, 0, 0) }
            };

            Assert.Equal(new DateTime(2024, 3, 10), service.AssignDate(new DateTime(2024, 3, 10, 10, 0, 0), weekly, new List<FFBranchOperatingHourViewModel>()));
            Assert.Equal("Closed", service.AssignOperatingStatus(new DateTime(2024, 3, 10, 10, 0, 0), weekly, new List<FFBranchOperatingHourViewModel>(), true));
        }
    }
}
