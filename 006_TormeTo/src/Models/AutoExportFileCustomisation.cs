/*
 * Per-company options for the files made by one auto export setting: a master customise switch,
 * separate switches and values for a custom file name and custom column list, and the delimiter.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.Models
{
    public class AutoExportFileCustomisation
    {
        [Key]
        public long ID { get; set; }
        /// <summary>
        /// A plain id with no navigation property to the export setting.
        /// </summary>
        public long AutoExportSettingID { get; set; }
        public long CompanyId { get; set; }
        public bool isCustomise { get; set; }
        public bool isCustomiseFileName { get; set; }
        public string customiseFileName { get; set; }
        public bool isCustomiseFileColumn { get; set; }
        public string customiseFileColumn { get; set; }
        public string delimeter { get; set; }
    }
}
