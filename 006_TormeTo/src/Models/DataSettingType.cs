/*
 * Named type for data settings with a ToObjectType string; FFDataSetting refers to it through its
 * Type navigation.
 */
using TormeTo.Helper;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.Models
{
    public class DataSettingType
    {
        [Key]
        public long ID { get; set; }
        public string Name { get; set; }
        public string ToObjectType { get; set; }
    }
}
