using System.Web.Mvc;
using System.Web.Security;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Services.CompositeService;
using TormeTo.ViewModel;

namespace TormeTo.Controllers
{
    /// <summary>
    /// Sign-in: the forms login page ([Authorize] pages send anonymous users here), sign-out, and
    /// the page AccessFilterAttribute sends a user to when the role may not open a page.
    /// </summary>
    public class AccountController : Controller
    {
        private readonly IAccountService accountService;

        public AccountController(IAccountService accountService)
        {
            this.accountService = accountService;
        }

        [AllowAnonymous]
        public ActionResult Login(string returnUrl = "")
        {
            ViewBag.ReturnUrl = returnUrl;
            return View(new LoginViewModel());
        }

        [HttpPost]
        [AllowAnonymous]
        [ValidateAntiForgeryToken]
        public ActionResult Login(LoginViewModel model, string returnUrl = "")
        {
            if (ModelState.IsValid)
            {
                var failure = accountService.Login(model);
                if (failure == null)
                {
                    if (Url.IsLocalUrl(returnUrl))
                        return Redirect(returnUrl);
                    return RedirectToAction(Pages.Dashboard.ActionName, Pages.Dashboard.ControllerName);
                }
                ModelState.AddModelError("", failure.Message);
            }
            ViewBag.ReturnUrl = returnUrl;
            return View(model);
        }

        public ActionResult Logout()
        {
            FormsAuthentication.SignOut();
            Session.Abandon();
            return RedirectToAction("Login");
        }

        /// <summary>The signed-in user's role may not open the page asked for.</summary>
        public ActionResult Error()
        {
            ViewBag.UserName = MyHelper.UserName;
            return View();
        }
    }
}
