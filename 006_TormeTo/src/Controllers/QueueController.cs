/*
 * Builds a one-day queue profile for a camera: 96 fifteen-minute buckets holding how many queues
 * started in each and their average queue time, returned as JSON. It finds the camera by serial,
 * reads its branch's operating hours for the weekday, and turns that local window into timestamps
 * using the branch timezone offset. It fetches that camera's records in the window, then shifts
 * each record's start back into local time to pick its bucket.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using TormeTo.Services.SingularService;
using MongoDB.Bson;

using TormeTo.Models;
using TormeTo.Helper;
using TormeTo.Services.CompositeService;

namespace TormeTo.Controllers
{
    public class QueueController : Controller
    {
        private readonly IqueueCountingService queueCountingService;
        private readonly IFFCameraService ffCameraService;
        private readonly IFFBranchOperatingHourService ffBranchOperatinghourService;
        private readonly IFFCompositeService ffCompositeService;

        public QueueController(IqueueCountingService queueCountingService,
            IFFCameraService ffCameraService,
            IFFBranchOperatingHourService ffBranchOperatinghourService,
            IFFCompositeService ffCompositeService)
        {
            this.queueCountingService = queueCountingService;
            this.ffCameraService = ffCameraService;
            this.ffBranchOperatinghourService = ffBranchOperatinghourService;
            this.ffCompositeService = ffCompositeService;
        }

        /// <summary>
        /// Get queue records with 15 minutes interval
        /// </summary>
        [HttpPost]
        public JsonResult GetQueueNumbersBy15Minutes(string serial, string selectedDate)
        {
            FFCamera cam = this.ffCameraService.GetCamera(w => w.Serial == serial);

            var selectedDateTime = Convert.ToDateTime(selectedDate);
            // Sunday gives 0 and Saturday 6; operating-hour rows are matched on this number.
            int day = (int)selectedDateTime.DayOfWeek;

            var branchOperatingHour = ffBranchOperatinghourService.GetBranchOperatingHour(w => w.BranchId == cam.BranchId && w.Day == day).ToList();

            long startTimeStamp, endTimeStamp;
            int offset = 0;

            // When several rows match, only the first one's start and end times are used.
            if (branchOperatingHour.Count() > 0)
            {
                string startTime = branchOperatingHour.FirstOrDefault().StartTime.ToString("HH:mm:ss");
                string endTime = branchOperatingHour.FirstOrDefault().EndTime.ToString("HH:mm:ss");

                DateTime datetimeLowerBoundry = Convert.ToDateTime(selectedDate + " " + startTime);
                DateTime datetimeHigherBoundry = Convert.ToDateTime(selectedDate + " " + endTime);

                // add camera time offset
                System.TimeZoneInfo tzi = Helper.Utility.OlsonTimeZoneToTimeZoneInfo(ffCompositeService.GetBranch(cam.BranchId, cam.CompanyCode).Timezone);

                // calculate utc offset for camera timezone
                offset = (int)tzi.GetUtcOffset(datetimeLowerBoundry).TotalSeconds;

                // Subtracting the offset moves the local boundary onto the record timestamp scale:
                // for a branch at UTC+8 the offset is 28800, so local 09:00 becomes 01:00.
                startTimeStamp = Helper.Utility.ConvertToTimestamp(datetimeLowerBoundry) - offset;
                endTimeStamp = Helper.Utility.ConvertToTimestamp(datetimeHigherBoundry) - offset;
            }
            else
            {
                // start 0:00 - 23:59 one day
                DateTime datetimeLowerBoundry = Convert.ToDateTime(selectedDate + " 00:00:00");
                // The window ends at 23:59:00, so records in the day's last minute fall outside
                // it.
                DateTime datetimeHigherBoundry = Convert.ToDateTime(selectedDate + " 23:59:00");

                // add camera time offset
                System.TimeZoneInfo tzi = Helper.Utility.OlsonTimeZoneToTimeZoneInfo(ffCompositeService.GetBranch(cam.BranchId, cam.CompanyCode).Timezone);
                
                // calculate utc offset for camera timezone
                offset = (int)tzi.GetUtcOffset(datetimeLowerBoundry).TotalSeconds;
                
                startTimeStamp = Helper.Utility.ConvertToTimestamp(datetimeLowerBoundry) - offset;
                endTimeStamp = Helper.Utility.ConvertToTimestamp(datetimeHigherBoundry) - offset;
            }

            // Only queues longer than 5 seconds are counted.
            List<queueCounting> queueRecords = this.queueCountingService.GetqueueCountingMany(w => w.cameraID == cam.ID && w.queueTime > 5 && w.timestamp >= startTimeStamp && w.timestamp <= endTimeStamp).OrderBy(o => o.timestamp).ToList();

            int[] startQueueRecords = new int[96];
            int[] queueTimeRecords = new int[96];
            bool hasRecord = true;
            if (queueRecords.Count() > 0)
            {
                queueRecords.ForEach(queueRecord => {
                   
                    // A served record's queue start is lastServeTime minus serveTime minus
                    // queueTime, e.g. 1000 - 30 - 60 = 910; otherwise it is timestamp minus
                    // queueTime.
                    int startTimestamp = (queueRecord.serveTime >0 ) ? queueRecord.lastServeTime - (int)queueRecord.serveTime - (int)queueRecord.queueTime
                                                                       : queueRecord.timestamp - (int)queueRecord.queueTime;

                    // Adding the offset back gives the branch-local clock time used for bucketing.
                    DateTime queueStartTime = Utility.ConvertToDateTime(startTimestamp + offset);
                    
                    // Four buckets per hour give indices 0 to 95, e.g. 09:37 maps to 9*4 + 37/15 =
                    // 36 + 2 = 38.
                    int queueStartIndex = queueStartTime.Hour * 4 + queueStartTime.Minute / 15;
                    
                    startQueueRecords[queueStartIndex]++;
                    queueTimeRecords[queueStartIndex] += (int)queueRecord.queueTime;
                });

                if (startQueueRecords.Count() > 0)
                {
                    for (var i = 0; i < 96; i++)
                    {
                        // Turns each bucket's total queue time into an integer average; empty
                        // buckets divide by 1 and stay 0.
                        queueTimeRecords[i] = queueTimeRecords[i] / (startQueueRecords[i] == 0 ? 1 : startQueueRecords[i]);
                    }
                }
            }
            else
            {
                // Both arrays stay all zeros, and this flag tells the client there was no data.
                hasRecord = false;
            }
            return new {startQueueRecords = startQueueRecords, queueTimeRecords = queueTimeRecords,hasRecord = hasRecord }.ToJsonResult();
        }
    }
}
