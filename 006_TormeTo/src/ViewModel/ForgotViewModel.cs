/*
 * Input for a forgot-password form. Both fields are [Required], so MVC model validation fails when
 * either one is empty. DataType.EmailAddress is a display hint and does not check the format.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.ComponentModel.DataAnnotations;

namespace TormeTo.ViewModel
{
    public class ForgotViewModel
    {
        [Required]
        [Display(Name = "Username")]
        public string UserName { get; set; }

        [Required]
        [Display(Name = "Email")]
        [DataType(DataType.EmailAddress)]

        public string Email { get; set; }


    }
}
