using System;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using Newtonsoft.Json.Linq;
using SimpleInjector;
using SimpleInjector.Integration.Web.Mvc;
using TormeTo.Controllers;
using Xunit;

namespace TormeTo.Controllers.Tests
{
    [Collection("sql stand-in")]
    public class DownloadControllerTests
    {
        [Fact]
        public void GetUploadedFile_lists_shared_documents_by_category_without_private_ones()
        {
            // The documents live under the web root's DocumentSharing folder (the test's base folder here).
            string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DocumentSharing");
            if (Directory.Exists(root)) Directory.Delete(root, true);
            Directory.CreateDirectory(Path.Combine(root, "Manuals"));
            Directory.CreateDirectory(Path.Combine(root, "Private"));
            File.WriteAllText(Path.Combine(root, "Price list.pdf"), "p");
            File.WriteAllText(Path.Combine(root, "Manuals", "Install.docx"), "i");
            File.WriteAllText(Path.Combine(root, "Private", "Contract.pdf"), "c");

            // Created the way the start-up code registers MVC controllers.
            var container = new Container();
            container.RegisterMvcControllers(typeof(DownloadController).Assembly);
            var controller = container.GetInstance<DownloadController>();

            var result = JObject.FromObject(((JsonResult)controller.GetUploadedFile()).Data);

            Assert.True((bool)result["flag"], (string)result["msg"]);
            var files = result["data"].Select(f => (string)f["Category"] + "|" + (string)f["FileNameWithExtension"]).ToList();
            Assert.Equal(new[] { "|Price list.pdf", "Manuals|Install.docx" }, files);
        }

        [Fact]
        public void DeleteTmpFile_deletes_a_downloaded_zip_but_no_other_application_file()
        {
            // The batch download's zip is written under the web root's GeneratedFile folder.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(root, "GeneratedFile"));
            Directory.CreateDirectory(Path.Combine(root, "Log"));
            string zip = Path.Combine(root, "GeneratedFile", "Documents-1.zip"), log = Path.Combine(root, "Log", "keep.txt");
            File.WriteAllText(zip, "z");
            File.WriteAllText(log, "l");
            var controller = new DownloadController();

            Assert.True((bool)JObject.FromObject(controller.DeleteTmpFile("GeneratedFile\\Documents-1.zip").Data)["flag"]);
            Assert.False((bool)JObject.FromObject(controller.DeleteTmpFile("Log\\keep.txt").Data)["flag"]);
            Assert.False(File.Exists(zip));
            Assert.True(File.Exists(log));
        }
    }
}
