/*
 * Entity row keyed by the mac string itself, so each mac appears once, with a serial, an active
 * flag and integer timestamps.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.Models
{
    public class MacExclusion
    {
        [Key]
        public string mac { get; set; }

        public int createdTimestamp { get; set; }

        public int updatedTimestamp { get; set; }

        public string serial { get; set; }

        public bool isActive { get; set; }
    }
}
