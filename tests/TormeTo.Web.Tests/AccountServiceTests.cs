using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Security;
using Moq;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services.CompositeService;
using TormeTo.ViewModel;
using Xunit;

namespace TormeTo.Web.Tests
{
    /// <summary>
    /// The register-company job makes a company and its admin user; that user signs in with the
    /// password given, gets the forms cookie MyHelper reads, and a wrong password is refused.
    /// Repositories are kept in lists.
    /// </summary>
    public class AccountServiceTests
    {
        private readonly List<User> users = new List<User>();
        private readonly List<Company> companies = new List<Company>();
        private readonly AccountService service;

        public AccountServiceTests()
        {
            var userRepository = new Mock<IUserRepository>();
            userRepository.Setup(r => r.Get(It.IsAny<Expression<Func<User, bool>>>())).Returns((Expression<Func<User, bool>> e) => users.AsQueryable().FirstOrDefault(e));
            userRepository.Setup(r => r.GetManyForRegister(It.IsAny<Expression<Func<User, bool>>>())).Returns((Expression<Func<User, bool>> e) => users.AsQueryable().Where(e).ToList());
            userRepository.Setup(r => r.Add(It.IsAny<User>())).Callback((User u) => { u.ID = users.Count + 1; users.Add(u); });
            var companyRepository = new Mock<ICompanyRepository>();
            companyRepository.Setup(r => r.Get(It.IsAny<Expression<Func<Company, bool>>>())).Returns((Expression<Func<Company, bool>> e) => companies.AsQueryable().FirstOrDefault(e));
            companyRepository.Setup(r => r.GetMany(It.IsAny<Expression<Func<Company, bool>>>())).Returns((Expression<Func<Company, bool>> e) => companies.AsQueryable().Where(e).ToList());
            companyRepository.Setup(r => r.Add(It.IsAny<Company>())).Callback((Company c) => { c.ID = companies.Count + 1; companies.Add(c); });
            service = new AccountService(userRepository.Object, companyRepository.Object, new Mock<ICompanySettingRepository>().Object,
                new Mock<IFFPageAccessRepository>().Object, new Mock<IUnitOfWork>().Object);

            // The web root's configuration, as the ASP.NET host would give it (FormsAuthentication reads it).
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appPath", Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../006_TormeTo/src/")));
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            var made = service.RegisterNewCompanyServiceForSuperBug(new RegisterNewCompanyViewModel
            {
                CompanyName = "Shop Co", UserName = "owner", Password = "s3cret!", EmailAddress = "owner@localhost", UserDisplayName = "The Owner"
            });
            Assert.True(made.IsCreated, made.Message);
        }

        [Fact]
        public void RightPasswordSignsInWithTheCookieMyHelperReads()
        {
            Assert.Null(service.Login(new LoginViewModel { UserName = "owner", Password = "s3cret!" }));

            var cookie = HttpContext.Current.Response.Cookies[FormsAuthentication.FormsCookieName];
            var fields = FormsAuthentication.Decrypt(cookie.Value).Name.Split('|');
            Assert.Equal(new[] { "owner", "The Owner", "SHOPCO", "owner@localhost", "admin", "Shop Co", "False", "False", "False", "True", "en" }, fields.Take(11));
            Assert.NotEqual("s3cret!", users.Single().PasswordHashed);
        }

        [Fact]
        public void WrongPasswordOrUnknownUserIsRefused()
        {
            Assert.NotNull(service.Login(new LoginViewModel { UserName = "owner", Password = "s3cret" }));
            Assert.NotNull(service.Login(new LoginViewModel { UserName = "nobody", Password = "s3cret!" }));
            Assert.Equal(0, service.LoginRetailCam(new LoginViewModel { UserName = "owner", Password = "wrong" }));
            Assert.DoesNotContain(FormsAuthentication.FormsCookieName, HttpContext.Current.Response.Cookies.AllKeys);
        }
    }
}
