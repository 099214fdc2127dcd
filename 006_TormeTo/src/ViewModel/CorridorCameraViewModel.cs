/*
 * Shapes for corridor traffic: per-camera counts with the corridor list and past comparisons, a
 * weekly ranking row, and task wrappers that pair data with a success flag and error message.
 * TaskCorridorData nests an hourly and a daily TaskCorridorCameraViewModel, each with its own
 * IsSuccessful and ErrorMessage, beside its own outer pair, so a reader can check each part
 * separately.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class CorridorCameraViewModel
    {

        public string CorridorName { get; set; }
        
        /// <summary>
        /// Hour is a string, not a number, so ordering or arithmetic on it needs parsing first.
        /// </summary>
        public string Hour { get; set; }

        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public int Outsidetraffic { get; set; }
        public DateTime ValueDateTime { get; set; }
        public long CameraId { get; set; }
        public long CorridorId { get; set; }
        public List<FFCorridor> CorridorList { get; set; }
        public List<PastCorridorCameraVM> PastData { get; set; }
    }


    public class CorridorCameraWeeklyViewModel
    {

        public string CorridorName { get; set; }
        public int ValueInThisWeek { get; set; }
        public int ValueInLastWeek { get; set; }
        public double Changes { get; set; }
        public int Rank { get; set; }
        /// <summary>
        /// Kept beside ValueInLastWeek because an int of zero alone cannot show whether last week
        /// had any data.
        /// </summary>
        public bool hasLastWeekData { get; set; }
        public string CounterString { get; set; }
    }

    public class TaskCorridorCameraViewModel
    {
        public List<CorridorCameraViewModel> CorridorCameraData { get; set; }
        public bool IsSuccessful { get; set; }
        public string ErrorMessage { get; set; }
    }
    public class TaskCorridorData
    {
        public TaskCorridorCameraViewModel CorridorCameraHourlyData { get; set; }
        public TaskCorridorCameraViewModel CorridorCameraDailyData { get; set; }
        public bool IsSuccessful { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class PastCorridorCameraVM
    {
        /// <summary>
        /// One past period as a count and its change as a double.
        /// </summary>
        public int Count { get; set; }
        public double Changes { get; set; }
    }
}
