/*
 * Zone shapes: a zone with position, entrance flag and daily and hourly figures, an area profile
 * that maps one source area to named groups of target areas, and a task wrapper with an error
 * message and success flag.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class FFZoneViewModel
    {

        public long ID { get; set; }

        public string Name { get; set; }

        public double XAxis { get; set; }
        public double YAxis { get; set; }

        public bool IsEntrance { get; set; }


        /// <summary>
        /// BranchId and FloorId have internal setters, so only code in the same assembly can assign
        /// them. A binder that uses only public setters would leave them at 0 and null.
        /// </summary>
        public long BranchId { get; internal set; }

        public long? FloorId { get; internal set; }

        public List<FFZoneDailyViewModel> FFZoneDailyVMs { get; set; }
        public List<FFZoneHourlyViewModel> FFZoneHourlyVMs { get; set; }


    }

    public class AreaProfileViewModel
    {
        public List<ToAreaList> ToAreaList { get; set; }
        public long FromArea { get; set; }
        public string ProfileName { get; set; }
        public long Id { get; set; }
        public DateTime Date { get; set; }
        public string Comment { get; set; }

        public string DateString { get; set; }

        /// <summary>
        /// A public field with an initial value of 0, not a property, unlike the other members of
        /// this class.
        /// </summary>
        public long BranchId = 0;
    }

    public class ToAreaList
    {
        /// <summary>
        /// Spelled as written; any code or serialized key that refers to it must use this exact
        /// name.
        /// </summary>
        public string CateogryName { get; set; }
        public List<long> SelectedAreas { get; set; }
}

    public class TaskZoneViewModel
    {
        List<FFZoneViewModel> ZoneList { get; set; }
        public string ErrorMessage { get; set; }
        public bool IsSuccessful { get; set; }
    }
}
