using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    public class Media
    {
        [Key]
        public long Id { get; set; }
    }
}
