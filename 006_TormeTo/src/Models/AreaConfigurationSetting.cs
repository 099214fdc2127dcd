/*
 * Links one camera line setting to one area, with an in-line flag and a deletion flag;
 * CameraLineSetting reaches these rows through its AreaConfigurationSettings collection.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class AreaConfigurationSetting
    {
        public long ID { get; set; }

        public long CameraLineId { get; set; }
        [ForeignKey("CameraLineId")]
        public virtual CameraLineSetting CameraLineSetting { get; set; }

        public long AreaId { get; set; }
        [ForeignKey("AreaId")]
        public virtual FFArea Area { get; set; }

        public bool IsInLine { get; set; }

        public bool IsDeleted { get; set; }
    }
}
