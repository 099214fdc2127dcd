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
    /// CompanyService.GetCompanyByResellerCompanyCode lists the companies of a reseller's counters
    /// and the companies registered under it, on the SQL Server stand-in.
    /// </summary>
    [Collection("stand-ins on fixed ports")]
    public class ResellerCompanyListTests
    {
        [Fact]
        public void ACounterOfADeletedCompanyLeavesItOutOfTheResellerList()
        {
            using (var factory = new DatabaseFactory())
            {
                var unitOfWork = new UnitOfWork(factory);
                var companies = new CompanyService(new CompanyRepository(factory), new FFCameraRepository(factory), unitOfWork);
                var cameras = new FFCameraService(new FFCameraRepository(factory), unitOfWork);

                companies.CreateCompany(new Company { CompanyCode = "RSLGONE", CompanyName = "Closed Shop", ResellerCompanyCode = "RSL01", IsDeleted = true, UpdatedDateTime = DateTime.UtcNow });
                companies.CreateCompany(new Company { CompanyCode = "RSLLIVE", CompanyName = "Open Shop", ResellerCompanyCode = "RSL01", UpdatedDateTime = DateTime.UtcNow });
                foreach (var code in new[] { "RSLGONE", "RSLLIVE" })
                {
                    var camera = new FFCamera { Serial = "0000000" + code, CameraName = code, CompanyCode = code, ResellerCompanyCode = "RSL01" };
                    foreach (var p in typeof(FFCamera).GetProperties().Where(p => p.PropertyType == typeof(DateTime) && p.CanWrite))
                        p.SetValue(camera, new DateTime(2000, 1, 1));
                    cameras.CreateCamera(camera);
                }

                Assert.Equal(new[] { "Open Shop" }, companies.GetCompanyByResellerCompanyCode("RSL01").Select(c => c.CompanyName));
            }
        }
    }
}
