using System;
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// An export request as posted in JSON (infoJson) or built by auto-export: cat 0 exports
    /// cameras, 1 sites (id -1 means the whole company); period picks the granularity; exportType
    /// is a comma list of "excel", "csv", "txt".
    /// </summary>
    public class ExportInfo
    {
        public List<long> id { get; set; }
        public int cat { get; set; }
        public int period { get; set; }
        public int frequency { get; set; }
        public string exportType { get; set; }
        public string fromdate { get; set; }
        public string todate { get; set; }
        public DateTime fromdatetime { get; set; }
        public DateTime todatetime { get; set; }
        public DateTime fromtime { get; set; }
        public DateTime totime { get; set; }
        public string dateformat { get; set; }
        public string timeformat { get; set; }
        public string fileColumn { get; set; }
        public char delimeter { get; set; }
        public string isFileCustomised { get; set; }
        public long AutoExportID { get; set; }
    }
}
