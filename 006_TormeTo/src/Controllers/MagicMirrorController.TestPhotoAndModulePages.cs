/*
 * Backs the admin pages for kiosk modules. One action sends camera test settings over TCP to a
 * kiosk service and returns its one-line reply as JSON. The module pages look up a module by id
 * and put that company's pending upload tasks, grouped by category, into ViewBag for their views.
 * UploadManager lists branches according to role. On POST it also moves the company's pending
 * tasks to Updating and flags outdated branches. Every lookup is scoped by MyHelper.CompanyCode.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.IO;
using System.Web.Mvc;

namespace TormeTo.Controllers
{ 
    public partial class MagicMirrorController : Controller
    {
        /// <summary>
        /// Fields are joined with colons in fixed order after the prefix. For example, branchId
        /// "3", companyCode "C1", ios "100", av "5.6", tv "1/60" and aeMode "M" give
        /// "MVC4-TestSinglePhoto:3:C1:100:5.6:1/60:M".
        /// </summary>
        [HttpPost]
        public ActionResult Test_SinglePhoto(string branchId, string companyCode, string ios, string av, string tv, string aeMode)
        {
            using (TcpClient tcpClient = new TcpClient("203.0.113.10", 4443))
            {
            NetworkStream stream = tcpClient.GetStream();
            StreamReader Reader = new StreamReader(stream);
            StreamWriter Writer = new StreamWriter(stream);

            string message = "MVC4-TestSinglePhoto:" + branchId + ":" + companyCode + ":" + ios + ":" + av + ":" + tv + ":" + aeMode;
            // CR and LF are stripped so the message stays a single line, and WriteLine adds the
            // one terminator the receiver reads up to. Flush is needed because StreamWriter
            // buffers, and without it the reply would never come.
            Writer.WriteLine(message.Replace("\r", "").Replace("\n", ""));
            Writer.Flush();

            // Blocks until the kiosk service replies with a full line; the reply is returned to
            // the page as is, and the connection is closed when the request ends.
            string s = Reader.ReadLine();

            Reader = null;
            Writer = null;
           
            // If the service closes the connection without sending a line, ReadLine returns null
            // and the JSON body is null.
            return Json(s,JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// The id is a module company record, and its AppId scopes each task lookup. So GetById
        /// must find a module, or reading AppId throws.
        /// </summary>
        public ActionResult PhotoBooth(int id)
        {
            ViewBag.Id = id;
            var module = mmModuleCompanyService.GetById(id);
            ViewBag.IdleVideo = mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, module.AppId, "Idle Video", "Pending");
            ViewBag.PhotoFrame = mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, module.AppId, "Photo Frame", "Pending");
            ViewBag.Props = mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, module.AppId, "Props", "Pending");
            ViewBag.Voucher = mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, module.AppId, "Voucher", "Pending");

            return View();
        }

        public ActionResult NewSocialMedia()
        {
            // App id "0" is passed instead of a module's AppId, so these settings are looked up at
            // company level.
            ViewBag.EmailTitle = mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, "0", "Email Title", "Pending");
            ViewBag.EmailText = mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, "0", "Email Text", "Pending");
            ViewBag.Facebook = mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, "0", "Facebook", "Pending");
            ViewBag.Twitter = mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, "0", "Twitter", "Pending");

            return View();
        }

        public ActionResult NewCameraSetting()
        {
            return View();
        }

        /// <summary>
        /// Uses the same lookup pattern as PhotoBooth, without the Props category.
        /// </summary>
        public ActionResult ThisOrThat(int id)
        {
            ViewBag.Id = id;
            var module = mmModuleCompanyService.GetById(id);
            ViewBag.IdleVideo = mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, module.AppId, "Idle Video", "Pending");
            ViewBag.PhotoFrame = mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, module.AppId, "Photo Frame", "Pending");
            ViewBag.Voucher = mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, module.AppId, "Voucher", "Pending");
            return View();
        }

        /// <summary>
        /// Uses the same pattern, with Assets and Product Slip in place of Props and Voucher.
        /// </summary>
        public ActionResult VirtualDressing(int id)
        {
            ViewBag.Id = id;
            var module = mmModuleCompanyService.GetById(id);
            ViewBag.IdleVideo = mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, module.AppId, "Idle Video", "Pending");
            ViewBag.PhotoFrame = mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, module.AppId, "Photo Frame", "Pending");
            ViewBag.Assets = mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, module.AppId, "Assets", "Pending");
            ViewBag.ProductSlip = mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, module.AppId, "Product Slip", "Pending");

            return View();
        }

        public ActionResult UploadManager()
        {
            // A superadmin gets every branch, and any other role gets only its own company's
            // branches.
            List<MMBranch> mmBranches = null;
            if (MyHelper.Role == "superadmin")
                mmBranches = mmBranchService.GetBranch().ToList();
            else
                mmBranches = mmBranchService.GetMany(b => b.CompanyCode == MyHelper.CompanyCode).ToList();

            //current version is the largest version
            double version = mmUploadTaskService.GetLatestUploadTaskVersion(MyHelper.CompanyCode);

            // GET and POST share this action; only POST changes any data before the page renders.
            if (Request.HttpMethod == "POST")
            {
                // This runs before the Pending query at the end, so that query sees the tasks
                // after the status change.
                mmUploadTaskService.UpdateTaskStatus(MyHelper.CompanyCode, "Pending", "Updating");

                // Only branches whose MagicMirrorVersion parses below the latest task version are
                // flagged; a null or non-numeric version is skipped. Only the company's own branches
                // are compared.
                double branchVersion;
                // With a latest version of 2.5, a branch at "2.1" is flagged, one at "2.5" is not,
                // and one at "abc" is skipped. ToList fixes the set before any branch is updated.
                foreach (var branch in mmBranches.Where(v=>v.CompanyCode == MyHelper.CompanyCode && double.TryParse(v.MagicMirrorVersion, out branchVersion) && branchVersion<version).ToList())
                {
                    //update branch version status
                    branch.MagicMirrorVersionStatus = "updating";
                    mmBranchService.UpdateMMBranch(branch);
                }
            }

            

            // This overload takes no app id, so it returns pending tasks for every module of the
            // company.
            ViewBag.Assets= mmUploadTaskService.GetMMUploadTaskByCompanyCode(MyHelper.CompanyCode, "Pending");
            return View("UploadManager", mmBranches);
        }


    }
}
