using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;

namespace TormeTo.Helper
{
    /// <summary>
    /// Builds hourly rows from a counter's hourly upload (FFCompositeService.InsertCountingHourlyPi).
    /// </summary>
    public static class CountingHourlyValueExtension
    {
        /// <summary>
        /// A new TDestination with every property copied from source that has the same name and a
        /// type it can take.
        /// </summary>
        public static TDestination ToMappedObj<TSource, TDestination>(this TSource source) where TDestination : new()
        {
            var result = new TDestination();
            foreach (var from in typeof(TSource).GetProperties().Where(p => p.CanRead))
            {
                var to = typeof(TDestination).GetProperty(from.Name);
                if (to != null && to.CanWrite && to.PropertyType.IsAssignableFrom(from.PropertyType))
                    to.SetValue(result, from.GetValue(source));
            }
            return result;
        }

        /// <summary>
        /// Sets the row's camera to the counter with the uploaded serial.
        /// </summary>
        public static FFCameraHourlyValue BindCameraInfo(this FFCameraHourlyValue value, CameraData cameraData)
        {
            var camera = DependencyResolver.Current.GetService<IFFCameraService>().GetCamera(w => w.Serial == cameraData.Serial);
            if (camera != null)
                value.CameraId = camera.ID;
            return value;
        }

        /// <summary>
        /// Fills the row from one reading: its local time cut to the hour, in and out counts, and
        /// a count of one reading.
        /// </summary>
        public static FFCameraHourlyValue BindHourlyCount(this FFCameraHourlyValue value, CountingHourlyValue reading)
        {
            value.ValueDateTime = new DateTime(reading.LocalTime.Year, reading.LocalTime.Month, reading.LocalTime.Day, reading.LocalTime.Hour, 0, 0);
            value.Day = (int)value.ValueDateTime.DayOfWeek;
            value.ValueIn = reading.invalue;
            value.ValueOut = reading.outvalue;
            value.ValueIn2 = reading.invalue;
            value.ValueOut2 = reading.outvalue;
            value.IsAlive = reading.IsActive ?? 1;
            value.Timestamp = Utility.ConvertToTimestamp(DateTime.Now);
            value.Counter = 1;
            return value;
        }

        /// <summary>
        /// A row for the hour with the summed counts of the readings that share it.
        /// </summary>
        public static FFCameraHourlyValue BindHourlyCount(this DateTime valueDateTime, int counter, int valueIn, int valueOut)
        {
            return new FFCameraHourlyValue
            {
                ValueDateTime = valueDateTime,
                Day = (int)valueDateTime.DayOfWeek,
                ValueIn = valueIn,
                ValueOut = valueOut,
                ValueIn2 = valueIn,
                ValueOut2 = valueOut,
                Timestamp = Utility.ConvertToTimestamp(DateTime.Now),
                Counter = counter
            };
        }

        /// <summary>
        /// On a day with special operating hours, marks the hour "Open" when one of them holds it
        /// and "Closed" otherwise (or when the day is off).
        /// </summary>
        public static FFCameraHourlyValue UpdateCountingSpecialHour(this FFCameraHourlyValue value, List<FFBranchOperatingHourViewModel> specialHour)
        {
            var today = (specialHour ?? new List<FFBranchOperatingHourViewModel>()).Where(w => w.Date.Date == value.ValueDateTime.Date).ToList();
            if (today.Count > 0)
            {
                bool open = today.Any(a => !a.isDayOff && value.ValueDateTime.Hour >= a.StartTime.Hour && value.ValueDateTime.Hour < a.EndTime.Hour);
                value.PatchStatus = open ? "Open" : "Closed";
            }
            return value;
        }
    }
}
