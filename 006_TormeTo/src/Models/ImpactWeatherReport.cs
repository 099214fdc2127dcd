using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    /// <summary>
    /// A site's impact-of-weather report, listed by name in the report picker.
    /// </summary>
    public class ImpactWeatherReport
    {
        [Key]
        public long ID { get; set; }
        public long BranchId { get; set; }
        public string Name { get; set; }
    }
}
