/*
 * Login form input. UserName and Password are [Required], so MVC model validation rejects an empty
 * value. LoginMethod starts at 0 and ServerShortId starts as an empty string rather than null.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.ComponentModel.DataAnnotations;

namespace TormeTo.ViewModel
{
    public class LoginViewModel
    {
        [Required]
        [Display(Name = "Username")]
        public string UserName { get; set; }

        [Required]
        [Display(Name = "Password")]
        [DataType(DataType.Password)]

        public string Password { get; set; }

        [Display(Name = "Remember me?")]
        public bool RememberMe { get; set; }
        public string FW { get; set;  }
        public int LoginMethod { get; set;  } = 0;
        public string ServerShortId { get; set;  } = "";
    }
}
