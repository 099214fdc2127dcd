/*
 * One logged notification event for a branch and a camera: duration text, threshold, message,
 * trigger type and details, status, and time.
 */
using TormeTo.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class NotificationGatewayHistory
    {
        [Key]
        public long id { get; set; }
        /// <summary>
        /// branchid and cameraid are plain longs with no navigation properties.
        /// </summary>
        public long branchid { get; set; }
        public long cameraid { get; set; }
        public string duration { get; set; }
        public int Threshold { get; set; }
        public string Message { get; set; }
        public DateTime DateTime { get; set; }
        public string TriggerType { get; set; }
        public string TriggerTypeDetails { get; set; }
        public string status { get; set; }
    }
}
