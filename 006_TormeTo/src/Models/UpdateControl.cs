/*
 * Stores one control name and value, both strings, per row under its own ID.
 */
using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    public class UpdateControl
    {
        [Key]
        public long ID { get; set; }
        public string Control { get; set; }
        public string Value { get; set; }
    }
}
