using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    public class Country
    {
        [Key]
        public long ID { get; set; }
        public string CountryName { get; set; }
        public string CountryShortCode { get; set; }
    }
}
