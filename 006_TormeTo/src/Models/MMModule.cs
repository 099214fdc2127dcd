/*
 * Keyed row that links a ModuleName string to an int BranchId.
 */
namespace TormeTo.Models
{
    using System.ComponentModel.DataAnnotations;

    public class MMModule
    {
        [Key]
        public long ID { get; set; }
        public string ModuleName { get; set; }
        public int BranchId { get; set; }
    }
}
