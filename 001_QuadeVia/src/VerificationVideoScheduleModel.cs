/*
 * Data shapes for scheduled verification recordings and their results, plus a stored report
 * record. The schedule list is wrapped in a response type with a lowercase result property.
 */
using System;
using System.Collections.Generic;

namespace QuadeVia
{
    internal class VerificationVideoScheduleResponse
    {
        public List<VerificationVideoScheduleVM> result { get; set; }
    }

    /// <summary>
    /// Each schedule item holds the camera, start time, duration and status, integer system and
    /// manual counts for each direction, and a decimal accuracy for each direction.
    /// </summary>
    internal class VerificationVideoScheduleVM
    {
        public long ID { get; set; }
        public long FFCameraId { get; set; }
        public string Serial { get; set; }
        public DateTime ScheduleDateTime { get; set; }
        public int Duration { get; set; }
        public int Status { get; set; }
        public int isDepthMap { get; set; }
        public int NoOfLog { get; set; }
        public string FileName { get; set; }
        public int SystemCountIn { get; set; }
        public int SystemCountOut { get; set; }
        public int ManualCountIn { get; set; }
        public int ManualCountOut { get; set; }
        public decimal AccuracyIn { get; set; }
        public decimal AccuracyOut { get; set; }
        public string VerifyBy { get; set; }

        public int recordingType { get; set; }
        public int indexOf { get; set; }
    }

    /// <summary>
    /// Like VerificationReportVM, but it adds FFCameraID and spells the field FileName.
    /// </summary>
    internal class VerificationReport
    {
        public long ID { get; set; }
        public long FFCameraID { get; set; }
        public string FileName { get; set; }
        public Guid SBKey { get; set; }
    }
}
