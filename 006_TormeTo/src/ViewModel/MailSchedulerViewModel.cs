/*
 * Types for listing and adding mail schedules and for reporting send errors. Only RetError has
 * logic: setting dtDateTime also rewrites its Datetime display string.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    public class MailSchedulerViewModel
    {
        public String Name { get; set; }
        public List<string> Email { get; set; }
        public long userGroupID { get; set; }

    }

    public class MailSchedulerAdd
    {
        /// <summary>
        /// reportID is a short, unlike the long ReportID in MailScheduled, so values above 32767
        /// cannot be held here.
        /// </summary>
        public short reportID { get; set; }
        public string Recipient { get; set; }
        public string SendTime { get; set; }
        public long BranchID { get; set; }
        public int Status { get; set; }
        public string Email { get; set; }
    }
    public class MailScheduled
    {
        public long ID { get; set; }
        public long ReportID { get; set; }
        public string Description { get; set; }
        public string BranchName { get; set; }
        public string EmailSchedule { get; set; }
        public string Format { get; set; }
        public string Recipient { get; set; }
        public string Sendtime { get; set; }
        public string Status { get; set; }
        public string email { get; set; }
        public string tags { get; set; }
    }

    public class RetError
    {
        public string Report { get; set; }
        public string Recipient { get; set; }
        public string ErrorMsg { get; set; }
        public string Datetime { get; set; }
        private DateTime? _dtDateTime;
        /// <summary>
        /// Setting a value writes Datetime day-first with a 24-hour time. The "/" in the format is
        /// replaced by the current culture's date separator. Setting null writes "-". Setting
        /// Datetime directly does not update dtDateTime, so the two can drift apart.
        /// </summary>
        public DateTime? dtDateTime
        {
            get
            {
                return _dtDateTime;
            }
            set
            {
                _dtDateTime = value;
                if (value.HasValue)
                {
                    Datetime = _dtDateTime.Value.ToString("dd/MM/yyyy HH:mm:ss");
                }
                else Datetime = "-";
            }
        }
    }
}
