/*
 * Named, numbered line on one camera, with a deletion flag and the area settings attached to it;
 * each AreaConfigurationSetting points back here through CameraLineId.
 */
using TormeTo.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class CameraLineSetting
    {
        public long ID { get; set; }
        public string Name { get; set; }

        public int LineNumber { get; set; }

        public bool IsDeleted { get; set; }


        public long CameraId { get; set; }
        [ForeignKey("CameraId")]
        public virtual FFCamera Camera { get; set; }

        public ICollection<AreaConfigurationSetting> AreaConfigurationSettings { get; set; }
    }
}
