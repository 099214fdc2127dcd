/*
 * Stores one image URL for an FFCommission. Many images may point to the same commission through
 * FFCommissionId.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFCommissionImage
    {
        public long Id { get; set; }
        public string ImageUrl { get; set; }
        public long FFCommissionId { get; set; }
        [ForeignKey("FFCommissionId")]
        public virtual FFCommission FFCommission { get; set; }
    }
}
