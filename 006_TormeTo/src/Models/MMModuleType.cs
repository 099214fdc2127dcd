/*
 * Lookup row that holds one module name under an ID.
 */
using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    public class MMModuleType
    {
        [Key]
        public long ID { get; set; }
        public string ModuleName { get; set; }
    }
}
