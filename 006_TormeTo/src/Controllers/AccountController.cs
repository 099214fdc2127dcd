using System.Linq;
using System.Web.Mvc;
using System.Web.Security;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Services.CompositeService;
using TormeTo.ViewModel;

namespace TormeTo.Controllers
{
    /// <summary>
    /// Sign-in: the forms login page ([Authorize] pages send anonymous users here), sign-out, a
    /// forgotten password, the page AccessFilterAttribute sends a user to when the role may not open
    /// a page, the Users menu page and the Company page's save.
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

        [AllowAnonymous]
        public ActionResult ForgotPassword()
        {
            return View(new ForgotViewModel());
        }

        /// <summary>A new password for the user with this user name and e-mail address, mailed by GetPassword.</summary>
        [HttpPost]
        [AllowAnonymous]
        [ValidateAntiForgeryToken]
        public ActionResult ForgotPassword(ForgotViewModel model)
        {
            if (ModelState.IsValid)
                ViewBag.Message = accountService.ForgotPasswordCheckExistUser(model) == 0 ? Status.USER_NOT_EXISTS.Message
                    : accountService.GetPassword(model) == "" ? Language.Resources.Language.Message_SentFailed : Language.Resources.Language.Message_EmailSent;
            return View(model);
        }

        /// <summary>The Users menu page: the signed-in company's users (a superadmin's: all).</summary>
        [Authorize]
        [AccessFilter]
        public ActionResult UserList()
        {
            var users = accountService.GetAllFFUsers();
            return View(MyHelper.Role == "superadmin" ? users : users.Where(u => u.CompanyCode == MyHelper.CompanyCode).ToList());
        }

        /// <summary>The Users page's forms: job Add (RegisterFensaTixUser), Edit (EditFensaTixUser) or Remove (RemoveUser).</summary>
        [HttpPost]
        [Authorize]
        [AccessFilter]
        [ValidateAntiForgeryToken]
        public ActionResult UserList(Models.AccountModels model, string job)
        {
            var status = job == "Remove" ? accountService.RemoveUser(new RemoveUserVM { username = model.UserName })
                : job == "Edit" ? accountService.EditFensaTixUser(model) : accountService.RegisterFensaTixUser(model);
            TempData["Message"] = status.Message;
            return RedirectToAction("UserList");
        }

        /// <summary>
        /// The Company page's form (FensaTix/ControlPanelSettingPage): the company's name, date format,
        /// first day of week and financial week date; its other settings stay as they are.
        /// </summary>
        [HttpPost]
        [Authorize]
        [ValidateAntiForgeryToken]
        public ActionResult CompanySetting(string companyName)
        {
            var company = accountService.GetFFCompany(MyHelper.CompanyCode);
            var setting = company == null ? null : accountService.GetCompanySetting(company.ID);
            var status = setting == null ? Status.COMPANY_NOT_EXISTS
                : TryUpdateModel(setting, new[] { "DateFormat", "FirstDayOfWeek", "FinancialWeekDate" }) ? accountService.UpdateCompanySetting(setting) : Status.INVALID_INPUT;
            if (status == Status.OK && !string.IsNullOrWhiteSpace(companyName) && companyName != company.CompanyName)
                status = accountService.ChangeCompanyName(companyName);
            TempData["Message"] = status.Message;
            return RedirectToAction("ControlPanelSettingPage", "FensaTix");
        }

        /// <summary>The signed-in user's role may not open the page asked for.</summary>
        public ActionResult Error()
        {
            ViewBag.UserName = MyHelper.UserName;
            return View();
        }
    }
}
