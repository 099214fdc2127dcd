using System.Data.SqlClient;
using System.Linq;
using TormeTo.Databases;
using Xunit;

namespace TormeTo.Tests
{
    /// <summary>
    /// The support plan lookup reads the reseller portal database through ResellerPortalEntities,
    /// whose model is the embedded ResellerPortalModel. Runs on the SQL Server stand-in
    /// (PostgreSQL must run: .ci/sqlserver.sh).
    /// </summary>
    public class DatabaseFirstTests
    {
        /// <summary>Makes the SupportPlans table, or empties it when an earlier test made it.</summary>
        static void EmptySupportPlans(SqlConnection c)
        {
            try
            {
                new SqlCommand("CREATE TABLE [dbo].[SupportPlans] ([ID] [bigint] NOT NULL IDENTITY, [ServerGuid] [nvarchar](max), [CompanyId] [bigint], [SupportContractTypeId] [bigint], [SupportContractMonthlyRate] [decimal](18, 2), [ExtendedWarrantyYearCount] [bigint], [ExtendedWarrantyMonthlyRate] [decimal](18, 2), [OriginalWarrantyYearCount] [bigint], [CompanyCurrency] [nvarchar](max), [IsSupportPlanActive] [bit], [FreeSupportPlanYearCount] [int] NOT NULL, CONSTRAINT [PK_dbo.SupportPlans] PRIMARY KEY ([ID]))", c).ExecuteNonQuery();
            }
            catch (SqlException)
            {
                new SqlCommand("DELETE FROM [dbo].[SupportPlans]", c).ExecuteNonQuery();
            }
        }

        [Fact]
        public void SupportPlanOfServerAndCompanyIsFound()
        {
            var server = StandInServer.Start(14337);
            try
            {
                using (var c = new SqlConnection("Data Source=127.0.0.1,14337;Initial Catalog=TormeToCoreResellerPortal;User ID=sa;Password=x;Pooling=false"))
                {
                    c.Open();
                    EmptySupportPlans(c);
                    new SqlCommand("INSERT INTO [dbo].[SupportPlans] (ServerGuid, CompanyId, SupportContractMonthlyRate, CompanyCurrency, IsSupportPlanActive, FreeSupportPlanYearCount) VALUES ('s1', 7, 12.50, 'SGD', 1, 2), ('s1', 8, NULL, NULL, NULL, 0)", c).ExecuteNonQuery();
                }

                using (var db = new ResellerPortalEntities())
                {
                    var plan = db.SupportPlans.Where(w => w.ServerGuid == "s1" && w.CompanyId == 7).FirstOrDefault();
                    Assert.Equal(12.50m, plan.SupportContractMonthlyRate);
                    Assert.Equal("SGD", plan.CompanyCurrency);
                    Assert.True(plan.IsSupportPlanActive);
                    Assert.Null(db.SupportPlans.Where(w => w.ServerGuid == "s2" && w.CompanyId == 7).FirstOrDefault());
                }
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void LatestSupportPlanOfServerAndCompanyIsReturned()
        {
            var server = StandInServer.Start(14337);
            try
            {
                using (var c = new SqlConnection("Data Source=127.0.0.1,14337;Initial Catalog=TormeToCoreResellerPortal;User ID=sa;Password=x;Pooling=false"))
                {
                    c.Open();
                    EmptySupportPlans(c);
                    new SqlCommand("INSERT INTO [dbo].[SupportPlans] (ServerGuid, CompanyId, SupportContractMonthlyRate, CompanyCurrency, IsSupportPlanActive, FreeSupportPlanYearCount) VALUES ('s1', 7, 10.00, 'SGD', 0, 1)", c).ExecuteNonQuery();
                    new SqlCommand("INSERT INTO [dbo].[SupportPlans] (ServerGuid, CompanyId, SupportContractMonthlyRate, CompanyCurrency, IsSupportPlanActive, FreeSupportPlanYearCount) VALUES ('s1', 7, 25.00, 'SGD', 1, 2)", c).ExecuteNonQuery();
                }

                var response = TormeTo.Services.SingularService.SupportPlanServices.GetCompanySupportPlan("s1", 7);

                Assert.True(response.IsSuccessful);
                Assert.Equal(25.00m, ((SupportPlan)response.data).SupportContractMonthlyRate);
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
