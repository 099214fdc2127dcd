using System;
using System.Linq;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services.SingularService;
using Xunit;

namespace TormeTo.Services.Tests
{
    /// <summary>
    /// A company and its branches are saved and listed through their services, joined as
    /// Bootstrapper joins them per web request (one DatabaseFactory under the repositories and the
    /// unit of work), on the SQL Server stand-in where EF makes TormeToContext's schema
    /// (PostgreSQL must run: .ci/sqlserver.sh).
    /// </summary>
    [Collection("stand-ins on fixed ports")]
    public class CompanyBranchServiceTests
    {
        [Fact]
        public void CompanyAndItsBranchesAreSavedAndListed()
        {
            long companyId;
            using (var factory = new DatabaseFactory())
            {
                var unitOfWork = new UnitOfWork(factory);
                var users = new UserService(new UserRepository(factory), unitOfWork);
                var companies = new CompanyService(new CompanyRepository(factory), new FFCameraRepository(factory), unitOfWork);
                var branches = new FFBranchService(new FFBranchRepository(factory), unitOfWork);

                var user = new User { UserName = "owner", Password = "N/A", PasswordHashed = "N/A", Salt = "N/A", Name = "Owner", Email = "owner@localhost", CompanyCode = "SHOPCO", UserRole = "admin" };
                users.CreateUser(user);
                companies.CreateCompany(new Company { CompanyCode = "SHOPCO", CompanyName = "Shop Co", UpdatedDateTime = DateTime.UtcNow, UserId = user.ID });
                companyId = companies.GetCompany("SHOPCO").ID;
                branches.CreateBranch(new FFBranch { BranchCode = "B1", BranchName = "High Street", CompanyId = companyId, UserId = user.ID, UpdatedDateTime = DateTime.UtcNow });
                var closed = branches.CreateNewBranch(new FFBranch { BranchCode = "B2", BranchName = "Old Mall", CompanyId = companyId, UserId = user.ID, UpdatedDateTime = DateTime.UtcNow });
                var old = branches.GetBranch(closed);
                old.IsDeleted = true;
                branches.UpdateBranch(old);
                Assert.True(closed > 0);
            }

            // The next request reads them back through new instances.
            using (var factory = new DatabaseFactory())
            {
                var unitOfWork = new UnitOfWork(factory);
                var companies = new CompanyService(new CompanyRepository(factory), new FFCameraRepository(factory), unitOfWork);
                var branches = new FFBranchService(new FFBranchRepository(factory), unitOfWork);

                Assert.Equal("Shop Co", companies.GetCompany(companyId).CompanyName);
                Assert.Equal(new[] { "High Street" }, branches.GetAllBranches(companyId).Select(b => b.BranchName));
                Assert.Equal("B1", branches.GetBranchbyBranchCodeandCompanyID("B1", companyId).BranchCode);
            }
        }

        [Fact]
        public void UsersOfACompanyIdAreThatCompanysUsersOnly()
        {
            using (var factory = new DatabaseFactory())
            {
                var unitOfWork = new UnitOfWork(factory);
                var users = new UserService(new UserRepository(factory), unitOfWork);
                var companies = new CompanyService(new CompanyRepository(factory), new FFCameraRepository(factory), unitOfWork);
                foreach (var code in new[] { "USERSA", "USERSB" })
                {
                    users.CreateUser(new User { UserName = code.ToLower(), Password = "N/A", PasswordHashed = "N/A", Salt = "N/A", Name = "Owner", Email = "owner@localhost", CompanyCode = code, UserRole = "admin" });
                    companies.CreateCompany(new Company { CompanyCode = code, CompanyName = code, FensaTix = true, UpdatedDateTime = DateTime.UtcNow });
                }

                Assert.Equal(new[] { "usersa" }, users.GetAllFFUsers(companies.GetCompany("USERSA").ID).Select(u => u.UserName));
            }
        }

        [Fact]
        public void PageAccessOfAUserListsItsPageNumbers()
        {
            using (var factory = new DatabaseFactory())
            {
                var unitOfWork = new UnitOfWork(factory);
                var user = new User { UserName = "pages", Password = "N/A", PasswordHashed = "N/A", Salt = "N/A", Name = "Pages", Email = "pages@localhost", CompanyCode = "PAGESCO", UserRole = "user" };
                new UserService(new UserRepository(factory), unitOfWork).CreateUser(user);
                var access = new FFPageAccessService(new FFPageAccessRepository(factory), unitOfWork);
                access.CreatePage(new FFPageAccess { UserId = user.ID, Page = 3, DefaultUserAccess = true });
                access.CreatePage(new FFPageAccess { UserId = user.ID, Page = 7, DefaultUserAccess = true });

                Assert.Equal(new[] { 3, 7 }, access.GetPageAccessByUserId(user.ID).OrderBy(p => p));
            }
        }
    }
}
