using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    /// <summary>
    /// A key/value setting row (e.g. "SupportPortalDBConnection").
    /// </summary>
    public class Miscellaneous
    {
        [Key]
        public long ID { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
