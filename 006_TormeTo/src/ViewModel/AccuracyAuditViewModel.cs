/*
 * Holds one accuracy audit row: the camera entity, integer status, progress and report type codes,
 * a long report id, and decimal accuracy values for in and out.
 */
using TormeTo.Models;
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class AccuracyAuditViewModel
    {
        public FFCamera FFCamera { get; set; }
        public int Status { get; set; }
        public int Progress { get; set; }
        public int ReportDataType { get; set; }
        public int ReportType { get; set; }
        public long ReportId { get; set; }
        public decimal AccuracyIn { get; set; }
        public decimal AccuracyOut { get; set; }

    }

 
}
