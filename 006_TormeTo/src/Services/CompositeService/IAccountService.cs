/*
 * Declares the account and company service contract. It covers login and session upkeep, password
 * reset and generation, user registration, editing and removal, and company listing, creation and
 * settings. Results come back as int codes, Status values, strings or view models, so callers must
 * handle each member's return type separately.
 */
using TormeTo.Enums;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.CompositeService
{
    public interface IAccountService
    {
        /// <summary>
        /// Returns an int code, while Login below returns an ExceptionVM for the same
        /// LoginViewModel input.
        /// </summary>
        int LoginRetailCam(LoginViewModel tempUser);
        ExceptionVM Login(LoginViewModel tempUser);
        int ForgotPasswordCheckExistUser(ForgotViewModel tempUser);
        /// <summary>
        /// GetPassword and SetPassword both take a ForgotViewModel and return a string.
        /// </summary>
        string GetPassword(ForgotViewModel tempUser);
        string SetPassword(ForgotViewModel tempUser);
        /// <summary>
        /// The caller chooses the length of the generated password.
        /// </summary>
        string CreateRandomPassword(int Length);
        Status RegisterFensaTixUser(AccountModels model);
        Status EditFensaTixUser(AccountModels model);
        Status UpdateUserSettings(AccountModels model);
        IEnumerable<Company> GetCompanies();
        List<CompanyViewModel> GetFFCompanies();
        List<UserViewModel> GetAllFFUsers();
        User GetUser(string username);
        Status RemoveUser(RemoveUserVM user);
        CompanyViewModel GetFFCompany(string companyCode);
        Status ChangeCompanyName(string companyName);
        string RegisterNewCompanyService(RegisterNewCompanyViewModel model);
        /// <summary>
        /// Variant of RegisterNewCompanyService that returns a checking view model instead of a
        /// string.
        /// </summary>
        CompanyCreationRequestCreationCheckingViewModel RegisterNewCompanyServiceForSuperBug(RegisterNewCompanyViewModel model);
        /// <summary>
        /// Takes its input as a single string, not a typed model.
        /// </summary>
        Status UpdateNewCompanyAndUserSettings(string data);
        CompanySettingViewModel GetCompanySetting(long id);
        Status UpdateCompanySetting(CompanySettingViewModel model);
        List<int> GetPageAccesses(string username);
        string GenerateSalt();
        /// <summary>
        /// odooUserDisplayName defaults to an empty string when omitted, and the method returns
        /// nothing.
        /// </summary>
        void forceLogin(LoginViewModel tempUser, string tokenUsername, long odooUserId, string odooUserDisplayName = "");
        /// <summary>
        /// UseNewVerifyPassword defaults to true; the result is a long.
        /// </summary>
        long sendVerifyMail(string email, string username, bool UseNewVerifyPassword = true);
        /// <summary>
        /// Takes a User entity together with the login model and returns an int code.
        /// </summary>
        int keepAlive(Models.User userID, LoginViewModel tempUser);
    }
}
