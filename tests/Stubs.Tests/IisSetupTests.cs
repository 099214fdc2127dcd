using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Web.Administration;
using Xunit;

namespace Stubs.Tests
{
    /// <summary>
    /// 003's IIS setup steps (CreateAppPool, then CreateIISWebsite; private, reached here by
    /// reflection because Main gets to them only after console prompts and an IIS check) against
    /// the Microsoft.Web.Administration stand-in, which keeps what they commit in a file.
    /// </summary>
    public class IisSetupTests
    {
        [Fact]
        public void PoolAndSiteCommittedBySetupAreSeenLaterAndAPoolIsNotAddedTwice()
        {
            var config = Path.Combine(Path.GetTempPath(), "applicationHost-" + Guid.NewGuid() + ".config");
            Environment.SetEnvironmentVariable("IIS_APPLICATIONHOST_CONFIG", config);
            try
            {
                var program = Type.GetType("DravoVia.Program, DraleRa-InstallationShield", true);
                Func<string, MethodInfo> method = name => program.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static);
                method("CreateAppPool").Invoke(null, new object[] { "TormeTo", false, ManagedPipelineMode.Integrated, "v4.0" });
                method("CreateIISWebsite").Invoke(null, new object[] { "TormeTo", "", "/srv/TormeTo/", "TormeTo", "127.0.0.1:8080" });

                using (var later = new ServerManager())
                {
                    var pool = later.ApplicationPools.Single(p => p.Name == "TormeTo");
                    Assert.True(pool.Enable32BitAppOnWin64);
                    Assert.Equal("v4.0", pool.ManagedRuntimeVersion);
                    Assert.Equal(ProcessModelIdentityType.LocalSystem, pool.ProcessModel.IdentityType);
                    var site = later.Sites["TormeTo"];
                    Assert.Equal("127.0.0.1:8080:", site.Bindings.Single().BindingInformation);
                    Assert.Equal("TormeTo", site.Applications.Single().ApplicationPoolName);
                }

                var again = Assert.Throws<TargetInvocationException>(() => method("CreateAppPool").Invoke(null, new object[] { "TormeTo", true, ManagedPipelineMode.Integrated, "v4.0" }));
                Assert.NotNull(again.InnerException);
            }
            finally
            {
                Environment.SetEnvironmentVariable("IIS_APPLICATIONHOST_CONFIG", null);
                File.Delete(config);
            }
        }
    }
}
