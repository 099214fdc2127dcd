/*
 * Entity row describing one released build: its version string, where its file is stored, the
 * release date, an Active flag, a description and a build number, keyed by ID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.Models
{
    public class CommissionVersion
    {
        [Key]
        public long ID { get; set; }
        public string Version { get; set; }
        public string FileLocation { get; set; }
        public string FileName { get; set; }
        public DateTime ReleaseDate { get; set; }
        public bool Active { get; set; }
        public string Description { get; set; }
        public int BuiltNumber { get; set; }
    }
}
