/*
 * Login details for one company code, with a timezone. Every field but ID is Required, and the
 * Display and DataType attributes label the fields and mark Password for password entry.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class VCountCredential
    {
        public VCountCredential() { }

        [Key]
        public long ID { get; set; }
        [Required]
        public string CompanyCode { get; set; }

        [Required]
        [Display(Name = "Username")]
        public string UserName { get; set; }

        [Required]
        [DataType(DataType.Password)]
        [Display(Name = "Password")]
        public string Password { get; set; }

        [Required]
        public string Timezone { get; set; }

    }
}
