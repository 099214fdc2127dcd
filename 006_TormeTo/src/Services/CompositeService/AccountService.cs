using AutoMapper;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Security;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;

namespace TormeTo.Services.CompositeService
{
    /// <summary>
    /// Sign-in, passwords, users and companies against the Users table. A password is checked as
    /// PasswordHashed = SHA-256(SHA-512(password + Salt)), the hash the installer (003) writes. A
    /// signed-in user carries the forms cookie "UserName|Name|CompanyCode|Email|Role|CompanyName|
    /// NurseryCam|RetailCam|MagicMirror|FensaTix|Language|AccType|DefaultPage" that MyHelper reads.
    /// </summary>
    public class AccountService : IAccountService
    {
        private const string OdooUserIdCookie = "SupportPortalAccessTokenOdooUserId";
        private const string PasswordCharacters = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnopqrstuvwxyz23456789";
        /// <summary>The roles a user is added or edited with.</summary>
        private static readonly string[] UserRoles = { "admin", "user" };
        private static readonly IMapper Mapper = new MapperConfiguration(c =>
        {
            c.CreateMap<CompanySetting, CompanySettingViewModel>();
            c.CreateMap<CompanySettingViewModel, CompanySetting>().ForMember(s => s.Company, o => o.Ignore());
        }).CreateMapper();

        private readonly IUserRepository userRepository;
        private readonly ICompanyRepository companyRepository;
        private readonly ICompanySettingRepository companySettingRepository;
        private readonly IFFPageAccessRepository pageAccessRepository;
        private readonly IUnitOfWork unitOfWork;

        public AccountService(IUserRepository userRepository, ICompanyRepository companyRepository, ICompanySettingRepository companySettingRepository,
            IFFPageAccessRepository pageAccessRepository, IUnitOfWork unitOfWork)
        {
            this.userRepository = userRepository;
            this.companyRepository = companyRepository;
            this.companySettingRepository = companySettingRepository;
            this.pageAccessRepository = pageAccessRepository;
            this.unitOfWork = unitOfWork;
        }

        #region Sign-in
        /// <summary>Null when the user is signed in; else the reason.</summary>
        public ExceptionVM Login(LoginViewModel tempUser)
        {
            var user = CheckPassword(tempUser);
            if (user == null)
                return new ExceptionVM { Message = Language.Resources.Language.Message_IncorrectPassword };
            var company = GetCompany(user.CompanyCode);
            if (company == null && user.UserRole != "superadmin")
                return new ExceptionVM { Message = Status.COMPANY_NOT_EXISTS.Message };
            user.LastLoginTimestamp = Utility.GetServerTimestamp();
            userRepository.Update(user);
            unitOfWork.Commit();
            SetAuthCookie(user, company, tempUser.RememberMe);
            return null;
        }

        /// <summary>1 when signed in to a RetailCam company, 0 when the password is wrong, -1 when the company has no RetailCam.</summary>
        public int LoginRetailCam(LoginViewModel tempUser)
        {
            var user = CheckPassword(tempUser);
            if (user == null)
                return 0;
            var company = GetCompany(user.CompanyCode);
            if (company == null || !company.RetailCam)
                return -1;
            SetAuthCookie(user, company, tempUser.RememberMe);
            return 1;
        }

        public void forceLogin(LoginViewModel tempUser, string tokenUsername, long odooUserId, string odooUserDisplayName = "")
        {
            var user = GetUser(tempUser.UserName);
            if (user == null)
                return;
            HttpContext.Current.Response.Cookies.Add(new HttpCookie(OdooUserIdCookie, odooUserId.ToString()));
            SetAuthCookie(user, GetCompany(user.CompanyCode), tempUser.RememberMe, string.IsNullOrEmpty(odooUserDisplayName) ? null : odooUserDisplayName);
        }

        /// <summary>Renews the cookie of a signed-in user: 1 when renewed, 0 when the user is gone.</summary>
        public int keepAlive(User userID, LoginViewModel tempUser)
        {
            if (userID == null || userID.IsDeleted)
                return 0;
            SetAuthCookie(userID, GetCompany(userID.CompanyCode), tempUser.RememberMe, MyHelper.Name);
            return 1;
        }

        public List<int> GetPageAccesses(string username)
        {
            var user = GetUser(username);
            if (user == null)
                return new List<int>();
            return pageAccessRepository.GetMany(p => p.UserId == user.ID).Select(p => p.Page).ToList();
        }

        public string GenerateSalt()
        {
            byte[] saltBytes = new byte[32];
            using (var provider = new RNGCryptoServiceProvider())
                provider.GetNonZeroBytes(saltBytes);
            return Encoding.UTF8.GetString(saltBytes);
        }

        public static string HashPassword(string password, string salt)
        {
            return ToSha(ToSha(password + salt, SHA512.Create()), SHA256.Create());
        }

        private static string ToSha(string value, HashAlgorithm sha)
        {
            using (sha)
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(value ?? ""))).Replace("-", "").ToLowerInvariant();
        }

        /// <summary>The user whose salted hash matches the password, else null.</summary>
        private User CheckPassword(LoginViewModel tempUser)
        {
            var user = tempUser == null ? null : GetUser(tempUser.UserName);
            if (user == null || string.IsNullOrEmpty(user.Salt) || string.IsNullOrEmpty(tempUser.Password))
                return null;
            return HashPassword(tempUser.Password, user.Salt) == user.PasswordHashed ? user : null;
        }

        private static void SetAuthCookie(User user, Company company, bool remember, string name = null)
        {
            var fields = new[]
            {
                user.UserName, name ?? user.Name, user.CompanyCode, user.Email, user.UserRole,
                company?.CompanyName ?? "", (company?.NurseryCam ?? false).ToString(), (company?.RetailCam ?? false).ToString(),
                (company?.MagicMirror ?? false).ToString(), (company?.FensaTix ?? false).ToString(), user.Language, "", user.DefaultPage ?? ""
            };
            FormsAuthentication.SetAuthCookie(string.Join("|", fields.Select(f => (f ?? "").Replace("|", ""))), remember);
        }

        private void SetPassword(User user, string password)
        {
            user.Salt = GenerateSalt();
            user.Password = password;
            user.PasswordHashed = HashPassword(password, user.Salt);
        }
        #endregion

        #region Passwords
        /// <summary>1 when a user has this user name and email address, else 0.</summary>
        public int ForgotPasswordCheckExistUser(ForgotViewModel tempUser)
        {
            return FindForgotten(tempUser) == null ? 0 : 1;
        }

        /// <summary>Sets a new password and mails it to the user; returns the address mailed, or "".</summary>
        public string GetPassword(ForgotViewModel tempUser)
        {
            var user = FindForgotten(tempUser);
            if (user == null)
                return "";
            var password = SetPassword(tempUser);
            return Utility.sendEmail("", user.Email, "Password reset", "User name: " + user.UserName + "<br/>Password: " + HttpUtility.HtmlEncode(password)) ? user.Email : "";
        }

        /// <summary>Gives the user a new random password and returns it, or "" when no such user.</summary>
        public string SetPassword(ForgotViewModel tempUser)
        {
            var user = FindForgotten(tempUser);
            if (user == null)
                return "";
            var password = CreateRandomPassword(10);
            SetPassword(user, password);
            userRepository.Update(user);
            unitOfWork.Commit();
            return password;
        }

        public string CreateRandomPassword(int Length)
        {
            var bytes = new byte[Length];
            using (var provider = new RNGCryptoServiceProvider())
                provider.GetBytes(bytes);
            return new string(bytes.Select(b => PasswordCharacters[b % PasswordCharacters.Length]).ToArray());
        }

        private User FindForgotten(ForgotViewModel tempUser)
        {
            var user = tempUser == null ? null : GetUser(tempUser.UserName);
            return user != null && string.Equals(user.Email, tempUser.Email, StringComparison.OrdinalIgnoreCase) ? user : null;
        }

        /// <summary>
        /// Mails the user the sign-in address; with UseNewVerifyPassword a new password goes with
        /// it. Returns the user's ID, 0 when there is no such user or the mail fails.
        /// </summary>
        public long sendVerifyMail(string email, string username, bool UseNewVerifyPassword = true)
        {
            var user = GetUser(username);
            if (user == null || !string.Equals(user.Email, email, StringComparison.OrdinalIgnoreCase))
                return 0;
            var body = "User name: " + HttpUtility.HtmlEncode(user.UserName);
            if (UseNewVerifyPassword)
            {
                var password = CreateRandomPassword(10);
                SetPassword(user, password);
                userRepository.Update(user);
                unitOfWork.Commit();
                body += "<br/>Password: " + HttpUtility.HtmlEncode(password);
            }
            body += "<br/><a href=\"" + Utility.RCCPURL() + "Account/Login\">" + Utility.RCCPURL() + "Account/Login</a>";
            return Utility.sendEmail("", user.Email, "Your account", body) ? user.ID : 0;
        }
        #endregion

        #region Users
        /// <summary>
        /// Adds an admin or user to the signed-in user's company (a superadmin may name another). A
        /// model without a password gets a random one, mailed as the register-company job does.
        /// </summary>
        public Status RegisterFensaTixUser(AccountModels model)
        {
            if (model == null || string.IsNullOrWhiteSpace(model.UserName) || string.IsNullOrWhiteSpace(model.Name) || string.IsNullOrWhiteSpace(model.Email) || !UserRoles.Contains(model.UserRole))
                return Status.INVALID_INPUT;
            var userName = model.UserName.Trim();
            if (userRepository.GetManyForRegister(u => u.UserName == userName).Any())
                return Status.USER_EXISTS;
            var company = GetCompany(MyHelper.Role == "superadmin" && !string.IsNullOrEmpty(model.CompanyCode) ? model.CompanyCode : MyHelper.CompanyCode);
            if (company == null)
                return Status.COMPANY_NOT_EXISTS;
            AddUser(new User
            {
                UserName = userName, Name = model.Name, Email = model.Email, CompanyCode = company.CompanyCode, UserRole = model.UserRole,
                Language = model.Language, DefaultPage = model.DefaultPage
            }, model.Password);
            return Status.OK;
        }

        /// <summary>
        /// Saves a new user with the password given; without one, sendVerifyMail gives the user a random
        /// password and mails it (the one set here only keeps the row from having none).
        /// </summary>
        private void AddUser(User user, string password)
        {
            bool mailPassword = string.IsNullOrEmpty(password);
            SetPassword(user, mailPassword ? CreateRandomPassword(10) : password);
            userRepository.Add(user);
            unitOfWork.Commit();
            if (mailPassword)
                sendVerifyMail(user.Email, user.UserName, true);
        }

        /// <summary>A user's name, e-mail address and role.</summary>
        public Status EditFensaTixUser(AccountModels model)
        {
            if (model == null || string.IsNullOrWhiteSpace(model.Name) || string.IsNullOrWhiteSpace(model.Email) || !UserRoles.Contains(model.UserRole))
                return Status.INVALID_INPUT;
            return ChangeUser(model.UserName, u => { u.Name = model.Name; u.Email = model.Email; u.UserRole = model.UserRole; });
        }

        /// <summary>The language and default page given, of the user named or else the signed-in user.</summary>
        public Status UpdateUserSettings(AccountModels model)
        {
            if (model == null)
                return Status.INVALID_INPUT;
            return ChangeUser(string.IsNullOrEmpty(model.UserName) ? MyHelper.UserName : model.UserName, u =>
            {
                if (!string.IsNullOrEmpty(model.Language)) u.Language = model.Language;
                if (!string.IsNullOrEmpty(model.DefaultPage)) u.DefaultPage = model.DefaultPage;
            });
        }

        /// <summary>Changes a user of the signed-in user's company (any user for a superadmin).</summary>
        private Status ChangeUser(string username, Action<User> change)
        {
            var user = GetUser(username);
            if (user == null)
                return Status.USER_NOT_EXISTS;
            if (MyHelper.Role != "superadmin" && user.CompanyCode != MyHelper.CompanyCode)
                return Status.USER_NOT_BELONG_TO_COMPANY;
            change(user);
            userRepository.Update(user);
            unitOfWork.Commit();
            return Status.OK;
        }

        public User GetUser(string username)
        {
            return string.IsNullOrEmpty(username) ? null : userRepository.Get(u => u.UserName == username && u.IsDeleted == false);
        }

        public List<UserViewModel> GetAllFFUsers()
        {
            var companies = companyRepository.GetMany(c => c.FensaTix && c.CompanyCode != null).GroupBy(c => c.CompanyCode).ToDictionary(g => g.Key, g => g.First().CompanyName);
            return userRepository.GetAllFFUser().ToList().Select(u => new UserViewModel
            {
                ID = u.ID, Username = u.UserName, Name = u.Name, Email = u.Email, CompanyCode = u.CompanyCode, UserRole = u.UserRole,
                LastLoginTimestamp = u.LastLoginTimestamp, IsDeleted = u.IsDeleted, DefaultPage = u.DefaultPage,
                CompanyName = u.CompanyCode != null && companies.TryGetValue(u.CompanyCode, out var n) ? n : ""
            }).ToList();
        }

        /// <summary>Marks a user of the signed-in user's company deleted; a superadmin stays.</summary>
        public Status RemoveUser(RemoveUserVM user)
        {
            var target = GetUser(user?.username);
            if (target == null)
                return Status.USER_NOT_EXISTS;
            if (target.UserRole == "superadmin")
                return Status.USER_IS_SUPER_ADMIN;
            if (MyHelper.Role != "superadmin" && target.CompanyCode != MyHelper.CompanyCode)
                return Status.USER_NOT_BELONG_TO_COMPANY;
            target.IsDeleted = true;
            target.DeleteDate = DateTime.Now;
            userRepository.Update(target);
            unitOfWork.Commit();
            return Status.OK;
        }
        #endregion

        #region Companies
        public IEnumerable<Company> GetCompanies()
        {
            return companyRepository.GetMany(c => c.IsDeleted == false);
        }

        public List<CompanyViewModel> GetFFCompanies()
        {
            return companyRepository.GetMany(c => c.FensaTix && c.IsDeleted == false).ToList().Select(ToViewModel).ToList();
        }

        public CompanyViewModel GetFFCompany(string companyCode)
        {
            var company = GetCompany(companyCode);
            return company == null ? null : ToViewModel(company);
        }

        public Status ChangeCompanyName(string companyName)
        {
            var company = GetCompany(MyHelper.CompanyCode);
            if (company == null)
                return Status.COMPANY_NOT_EXISTS;
            if (string.IsNullOrWhiteSpace(companyName))
                return Status.COMPANY_NAME_CHANGE_FAILED;
            company.CompanyName = companyName.Trim();
            company.UpdatedDateTime = DateTime.Now;
            companyRepository.Update(company);
            unitOfWork.Commit();
            return Status.OK;
        }

        /// <summary>Makes the company, its settings and its first user; returns the company code, or the failure's message.</summary>
        public string RegisterNewCompanyService(RegisterNewCompanyViewModel model)
        {
            var result = RegisterNewCompanyServiceForSuperBug(model);
            return result.IsCreated ? model.CompanyCode : result.Message;
        }

        /// <summary>
        /// The register-company job: a FensaTix company with its settings and its admin user. A
        /// request without a password (from the central server) gets a random one, mailed to the user.
        /// </summary>
        public CompanyCreationRequestCreationCheckingViewModel RegisterNewCompanyServiceForSuperBug(RegisterNewCompanyViewModel model)
        {
            if (model == null || string.IsNullOrWhiteSpace(model.CompanyName) || string.IsNullOrWhiteSpace(model.UserName) || string.IsNullOrWhiteSpace(model.EmailAddress))
                return new CompanyCreationRequestCreationCheckingViewModel { Message = Status.INVALID_INPUT.Message };
            if (userRepository.GetManyForRegister(u => u.UserName == model.UserName).Any())
                return new CompanyCreationRequestCreationCheckingViewModel { Message = Status.USER_EXISTS.Message };
            if (string.IsNullOrWhiteSpace(model.CompanyCode))
                model.CompanyCode = NewCompanyCode(model.CompanyName);
            else if (companyRepository.GetMany(c => c.CompanyCode == model.CompanyCode).Any())
                return new CompanyCreationRequestCreationCheckingViewModel { Message = Status.COMPANY_EXISTS.Message };

            var company = new Company
            {
                CompanyCode = model.CompanyCode, CompanyName = model.CompanyName.Trim(), FensaTix = true, UpdatedDateTime = DateTime.Now,
                ResellerId = model.resellerID, OdooPartnerId = model.OdooPartnerId
            };
            companyRepository.Add(company);
            unitOfWork.Commit();

            var setting = new CompanySetting { CompanyId = company.ID };
            if (!string.IsNullOrEmpty(model.FirstDayOfWeek)) setting.FirstDayOfWeek = model.FirstDayOfWeek;
            if (!string.IsNullOrEmpty(model.DateFormat)) setting.DateFormat = model.DateFormat;
            if (!string.IsNullOrEmpty(model.FinancialWeekDate)) setting.FinancialWeekDate = model.FinancialWeekDate;
            companySettingRepository.Add(setting);

            var user = new User
            {
                UserName = model.UserName.Trim(), Name = string.IsNullOrEmpty(model.UserDisplayName) ? model.UserName.Trim() : model.UserDisplayName,
                Email = model.EmailAddress, CompanyCode = company.CompanyCode, UserRole = string.IsNullOrEmpty(model.UserRole) ? "admin" : model.UserRole,
                Language = model.Language
            };
            AddUser(user, model.Password);
            model.UserID = user.ID;
            return new CompanyCreationRequestCreationCheckingViewModel { IsCreated = true, Message = Status.OK.Message };
        }

        /// <summary>Takes a RegisterNewCompanyViewModel as JSON: the company's week and date settings and the user's language.</summary>
        public Status UpdateNewCompanyAndUserSettings(string data)
        {
            var model = JsonConvert.DeserializeObject<RegisterNewCompanyViewModel>(data ?? "");
            var company = GetCompany(model?.CompanyCode ?? MyHelper.CompanyCode);
            if (company == null)
                return Status.COMPANY_NOT_EXISTS;
            var setting = companySettingRepository.GetMany(s => s.CompanyId == company.ID).FirstOrDefault();
            if (setting != null)
            {
                if (!string.IsNullOrEmpty(model.FirstDayOfWeek)) setting.FirstDayOfWeek = model.FirstDayOfWeek;
                if (!string.IsNullOrEmpty(model.DateFormat)) setting.DateFormat = model.DateFormat;
                if (!string.IsNullOrEmpty(model.FinancialWeekDate)) setting.FinancialWeekDate = model.FinancialWeekDate;
                companySettingRepository.Update(setting);
            }
            var user = GetUser(string.IsNullOrEmpty(model.UserName) ? MyHelper.UserName : model.UserName);
            if (user != null && !string.IsNullOrEmpty(model.Language))
            {
                user.Language = model.Language;
                userRepository.Update(user);
            }
            unitOfWork.Commit();
            return Status.OK;
        }

        public CompanySettingViewModel GetCompanySetting(long id)
        {
            var setting = companySettingRepository.GetMany(s => s.CompanyId == id).FirstOrDefault();
            return setting == null ? null : Mapper.Map<CompanySettingViewModel>(setting);
        }

        public Status UpdateCompanySetting(CompanySettingViewModel model)
        {
            var setting = model == null ? null : companySettingRepository.GetMany(s => s.CompanyId == model.CompanyId).FirstOrDefault();
            if (setting == null)
                return Status.COMPANY_NOT_EXISTS;
            Mapper.Map(model, setting);
            setting.FinancialWeekDate = Utility.CheckFinancialWeekDate(setting);
            companySettingRepository.Update(setting);
            unitOfWork.Commit();
            return Status.OK;
        }

        private Company GetCompany(string companyCode)
        {
            return string.IsNullOrEmpty(companyCode) ? null : companyRepository.Get(c => c.CompanyCode == companyCode && c.IsDeleted == false);
        }

        /// <summary>Up to six letters and digits of the name, upper case, numbered on when taken.</summary>
        private string NewCompanyCode(string companyName)
        {
            var stem = new string(companyName.Where(char.IsLetterOrDigit).Take(6).ToArray()).ToUpperInvariant();
            if (stem.Length == 0) stem = "C";
            var code = stem;
            for (int i = 1; companyRepository.GetMany(c => c.CompanyCode == code).Any(); i++)
                code = stem + i;
            return code;
        }

        private static CompanyViewModel ToViewModel(Company c)
        {
            return new CompanyViewModel
            {
                ID = c.ID, IDString = c.ID.ToString(), CompanyCode = c.CompanyCode, CompanyName = c.CompanyName, UpdatedDateTime = c.UpdatedDateTime,
                UserID = c.UserId, ExportCount = c.ExportCount, ShowOutValue = c.ShowOutValue, ResellerCompanyCode = c.ResellerCompanyCode,
                resellerCompanyCode = c.ResellerCompanyCode
            };
        }
        #endregion
    }
}
