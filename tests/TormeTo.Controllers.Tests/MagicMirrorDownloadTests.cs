using System;
using System.IO;
using System.Security.Principal;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using TormeTo.Databases;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using Xunit;

namespace TormeTo.Controllers.Tests
{
    /// <summary>
    /// MagicMirrorController.DownloadCSV and DownloadCSVWeekly (a branch's mirror visitors as CSV) and DeleteUpload as the application's container
    /// makes it, signed in as the admin of one company, on the SQL Server stand-in.
    /// </summary>
    [Collection("sql stand-in")]
    public class MagicMirrorDownloadTests
    {
        [Fact]
        public void Visitor_csv_holds_the_own_branch_s_visitors_and_another_company_s_branch_is_refused()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            int own = 1780000 + new Random().Next(100000), other = own + 1;
            string code = "MM" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var branches = container.GetInstance<IMMBranchService>();
            branches.CreateMMBranch(new MMBranch { CompanyCode = code, BranchID = own, BranchName = "Mirror St", UpdatedDate = DateTime.Now });
            branches.CreateMMBranch(new MMBranch { CompanyCode = code + "X", BranchID = other, BranchName = "Glass St", UpdatedDate = DateTime.Now });
            var context = container.GetInstance<TormeToContext>();
            context.mmLog.Add(new MMLog { UserId = Guid.NewGuid(), BranchId = own, EmailAddress = "own@shopper.example", CreatedDateTime = DateTime.Now });
            context.mmLog.Add(new MMLog { UserId = Guid.NewGuid(), BranchId = other, EmailAddress = "other@shopper.example", CreatedDateTime = DateTime.Now });
            context.SaveChanges();

            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            HttpContext.Current.User = new GenericPrincipal(new GenericIdentity("qa|QA|" + code + "|qa@localhost|admin"), new string[0]);
            var controller = container.GetInstance<MagicMirrorController>();

            Assert.Contains("own@shopper.example", Encoding.UTF8.GetString(controller.DownloadCSV(own.ToString(), "Mirror St").FileContents));
            Assert.Equal(403, Assert.Throws<HttpException>(() => controller.DownloadCSV(other.ToString(), "Glass St")).GetHttpCode());
            Assert.Equal(403, Assert.Throws<HttpException>(() => controller.DownloadCSVWeekly(other.ToString(), "Glass St", "")).GetHttpCode());
        }

        [Fact]
        public void Upload_task_delete_answers_no_get()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            var controller = (MvcApplication.container ?? Bootstrapper.Initialise()).GetInstance<MagicMirrorController>();
            var descriptor = new ReflectedControllerDescriptor(typeof(MagicMirrorController));
            Func<string, ActionDescriptor> action = verb => descriptor.FindAction(new ControllerContext(new ForeignBranchAccessTests.VerbContext(verb), new RouteData(), controller), "DeleteUpload");

            Assert.Null(action("GET"));
            Assert.NotNull(action("DELETE"));
        }
    }
}
