using System;
using System.Collections.Generic;

namespace QuadeVia
{
    /// <summary>
    /// Holds the list as result, which stays null until something assigns it.
    /// </summary>
    class VerificationVideoResponse
    {
        public List<VerificationVideoVM> result { get; set; }
    }
    /// <summary>
    /// Both classes have no access modifier, so they are internal to this assembly.
    /// </summary>
    class VerificationVideoVM
    {
        /// <summary>
        /// This is the unique id of verification video
        /// </summary>
        public Int64 ID { get; set; }
        /// <summary>
        /// The scheduled video date time, but without seconds. e.g. "2018-01-02 01:01:00.000"
        /// </summary>
        public DateTime ScheduleDateTime { get; set; }
        /// <summary>
        /// The scheduled video duration, default is 300 seconds
        /// </summary>
        public int Duration { get; set; }
        /// <summary>
        /// A Guid is a value type, so SessionKey is never null.
        /// </summary>
        public Guid SessionKey { get; set; }
        /// <summary>
        /// The filename is record label + counter serial + day, month, year, hour and minute for the datetime in variable ScheduleDateTime
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// Int64 and long are the same type, so Timestamp and VerificationStudyTimestamp can be
        /// assigned to each other directly.
        /// </summary>
        public Int64 Timestamp { get; set; }
        /// <summary>
        /// The progress is the video simulation progress, also known as horizontal progress bar in website, it will be updated by the Managment software and used in two situations. One is to measure how long did the managment software take to simulate the video. Two is to detect is the managment software have thrown any exception during the video simulation, if it does, it will be stop updates.
        /// </summary>
        public int Progress { get; set; }
        /// <summary>
        /// Summarization status between managment software and web-central
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// The Verification Study timestamp starts when the very first scheduled simulation video is available but this simulation video is an offline simulation video. The timestamp ends when the last scheduled simulation video is ready and the video is an online or offline simulation video. It is also used as the timestamp for calculating accuracy. If the study status is not 2, 5 and 100, their study timestamp will be 0
        /// </summary>
        public long VerificationStudyTimestamp { get; set; }
        /// <summary>
        /// System counts by verification, it is the counting result calculated by software by capturing the video frame based on the camera in Firebox. However, there is no accuracy if the AI engine is incorrect by its detection
        /// </summary>
        public int SystemCountIn { get; set; }
        /// <summary>
        /// System counts by verification, it is the counting result calculated by software by capturing the video frame based on the camera in Firebox. However, there is no accuracy if the AI engine is incorrect by its detection
        /// </summary>
        public int SystemCountOut { get; set; }
        /// <summary>
        /// Manual counts by verification, it is the counting result inserted by who carry out the verification
        /// </summary>
        public int ManualCountIn { get; set; }
        /// <summary>
        /// Manual counts by verification, it is the counting result inserted by who carry out the verification
        /// </summary>
        public int ManualCountOut { get; set; }
        /// <summary>
        /// The accuracy in score (0-100) for this verification.If it is a reverify, the accuracy has to be summarized in website because there are several schedules to be measured.
        /// </summary>
        public decimal AccuracyIn { get; set; }
        /// <summary>
        /// The accuracy in score (0-100) for this verification.If it is a reverify, the accuracy has to be summarized in website because there are several schedules to be measured.
        /// </summary>
        public decimal AccuracyOut { get; set; }
        /// <summary>
        /// The setters do no checking, so SBStatus, RecordingType and the 0-100 accuracies accept
        /// any value a caller gives.
        /// </summary>
        public string VerifyBy { get; set; }
        /// <summary>
        /// The Company Code of this counter owner
        /// </summary>
        public string CompanyCode { get; set; }
        /// <summary>
        /// This is the overall comment by the people who reviewed the simulation video and firebox counting result
        /// </summary>
        public string OverallComment { get; set; }
        /// <summary>
        /// This is the status with respect to the Start and Stop Backend Services result
        /// 
        /// 0 = valid boot, schedule exists, action rejected, not yet tried
        /// 1 = Success
        /// 2 = fail to connect
        /// -1 = there is schedule but without any result after try
        /// -5 = schedule is expired after 2 day, not yet tried 
        /// </summary>
        public int SBStatus { get; set; }
        /// <summary>
        /// This is the camera counter counting issue type that caused the counter to be verified. 
        /// 1 = counter have batre issue before
        /// 2 = counter doesn't generate hourly data
        /// 3 = others
        /// </summary>
        public int RecordingType { get; set; }
        /// <summary>
        /// This is the camera counter serial.
        /// </summary>
        public string CounterSerial { get; set; }
        /// <summary>
        /// This is the camera counter id.
        /// </summary>
        public long FFCameraId { get; set; }
    }
}
