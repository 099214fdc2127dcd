/*
 * Manages a company's mirror content and the per-branch sync status for that content. Uploaded
 * videos and photo frames are stored as files in a per-company folder under the magicMirror root.
 * Email text from the master copy is copied into every branch record. Each change raises a string
 * version counter on the company's MMCustomizationSetting and marks every branch "Not Updated";
 * the GET pages then compare each branch's version with that counter to report "Updated" or "Not
 * Updated". The GET pages store MenuId and indexlist in session so the later POSTs can redirect
 * back to the same menu. Health check lists become an HTML page and then a PDF, and helper methods
 * proxy template images and look up gallery entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.Helper;
using TormeTo.ViewModel;
using System.Net;
using System.IO;
using System.Web;
using System.Web.UI;

namespace TormeTo.Controllers
{
    public partial class MagicMirrorController : Controller
    {
        #region EDIT MASTER COPY
        /// <summary>
        /// Pushes the posted email title, description and promotional text and URL to every branch
        /// of the company, and raises the company's email version so each branch is flagged for
        /// refresh.
        /// </summary>
        [HttpPost]
        public ActionResult EditMasterCopy(MMEditMasterCopyViewModel model)
        {                        
            // ToString is called on both session values, so both keys must already be set when
            // this runs. The other POST actions read them with "as string" and pass null through.
            string droplistnum = Session["droplistnum"].ToString();
            // Writing the value back keeps it in session for the page the redirect lands on.
            Session["droplistnum"] = droplistnum;
            string indexlist = Session["indexlist"].ToString();
            Session["indexlist"] = indexlist;

            // A single settings row per company carries the master version counters. If no row
            // exists, nothing is updated and the action only redirects.
            MMCustomizationSetting allBranches = mmBranchService.GetUpdated(m => m.CompanyCode == MyHelper.CompanyCode).FirstOrDefault();

            if (allBranches != null)
            {
                // Convert.ToInt32 throws on an empty string, so an empty version is treated as "0"
                // first. For example, "" becomes "0" and then 1, and "4" becomes 5.
                if (string.IsNullOrEmpty(allBranches.EmailCustomizationVersion))
                    allBranches.EmailCustomizationVersion = "0";

                var emailVersion = Convert.ToInt32(allBranches.EmailCustomizationVersion) + 1;

                allBranches.EmailCustomizationVersion = emailVersion.ToString();

                // The settings row is saved before the branches are changed, so the new version is
                // stored even if a branch update fails later.
                mmBranchService.UpdateMMCustomizationSetting(allBranches);

                var branchList = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode);

                // Every branch gets the same text and is reset to "Not Updated", whatever its
                // previous state was.
                foreach (var branches in branchList)
                {
                    branches.EmailCustomizationStatus = "Not Updated";
                    branches.EmailTitle = model.EmailTitle;
                    branches.EmailDescription = model.EmailDescription;
                    branches.PromotionalText1 = model.PromotionalText;
                    branches.PromotionalURL1 = model.PromotionalImageURL;
                    branches.UpdatedDate = DateTime.Now;

                    mmBranchService.UpdateMMBranch(branches);
                }
            }

            return RedirectToAction("EditMasterCopy", "MagicMirror", new { MenuId = droplistnum, indexlist = indexlist });
        }

        /// <summary>
        /// Fills the template view from the first branch of the company, because all branches hold
        /// the same master copy after EditMasterCopy. If the company has no branches, an empty view
        /// model is shown.
        /// </summary>
        public ActionResult MasterCopyTemplate()
        {
            MMEditMasterCopyViewModel allBranches = new MMEditMasterCopyViewModel();
            MMBranch model = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode).FirstOrDefault(); 
            if (model != null)
            {
                allBranches.EmailTitle = model.EmailTitle;
                allBranches.EmailDescription = model.EmailDescription;
                allBranches.UpdatedDate = model.UpdatedDate;
            }
            return View(allBranches);
        }
        #endregion

        #region VIDEO
        /// <summary>
        /// Deletes the named video from the company's Videos folder and then raises the video
        /// version, so the branches are flagged even if no file matched.
        /// </summary>
        [HttpPost]
        public ActionResult DeleteVideo(string videoName)
        {                
            string droplistnum = Session["droplistnum"] as string;
            Session["droplistnum"] = droplistnum;
            string indexlist = Session["indexlist"] as string;
            Session["indexlist"] = indexlist;

            MMCustomizationSetting allBranches = mmBranchService.GetUpdated(m => m.CompanyCode == MyHelper.CompanyCode).FirstOrDefault();

            // Directory.GetFiles throws when the folder is missing. Video() creates the folder, so
            // that page is expected to have been opened first.
            string[] files = Directory.GetFiles(magicMirror + MyHelper.CompanyName + "\\Videos\\");
            foreach (string file in files)
            {
                FileInfo info = new FileInfo(file);
                string name = Path.GetFileName(file);
                // The name must match exactly, with a case-sensitive ordinal string comparison. A
                // name that matches nothing leaves the folder unchanged.
                if (name == videoName)
                {
                    System.IO.File.Delete(magicMirror + MyHelper.CompanyName + "\\Videos\\" + name);
                }
            }

            if (allBranches != null)
            {
                // Convert.ToInt32 returns 0 for a null string, so a null version becomes "1". An
                // empty string would throw here, because this action has no IsNullOrEmpty guard.
                var videoVersion = Convert.ToInt32(allBranches.VideoVersion) + 1;

                allBranches.VideoVersion = videoVersion.ToString();

                mmBranchService.UpdateMMCustomizationSetting(allBranches);

                var branchList = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode);

                foreach (var branches in branchList)
                {
                    branches.VideoStatus = "Not Updated";
                    mmBranchService.UpdateMMBranch(branches);
                }
            }

            return RedirectToAction("Video", "MagicMirror", new { MenuId = droplistnum, indexlist = indexlist });
        }

        /// <summary>
        /// Lists the uploaded videos and each branch's video sync status. It also stores the menu
        /// query values in session for the POSTs that follow.
        /// </summary>
        public ActionResult Video()
        {
            Session["droplistnum"] = Request.QueryString["MenuId"];
            Session["indexlist"] = Request.QueryString["indexlist"];

            MMCustomizationSetting allBranches = mmBranchService.GetUpdated(m => m.CompanyCode == MyHelper.CompanyCode).FirstOrDefault();

            VideoUploadViewModel bigModel = new VideoUploadViewModel();
            string path = Path.Combine(magicMirror + MyHelper.CompanyName + "\\" + "Videos\\");
            // The folder is created on first visit so that the GetFiles call below does not throw.
            CreateFolderIfNeeded(path);

            string[] files = Directory.GetFiles(magicMirror + MyHelper.CompanyName + "\\Videos\\");

            List<VideoViewModel> videoView = new List<VideoViewModel>();

            foreach (string file in files)
            {
                var model = new VideoViewModel();
                FileInfo info = new FileInfo(file);
                model.videoName = Path.GetFileName(file);                
                model.uploadedDate = System.IO.File.GetCreationTime(file);
                // Integer division gives whole kilobytes. For example, 1,500,000 bytes gives 1464.
                model.videoSize = info.Length / 1024;
                videoView.Add(model);
            }
            bigModel.VideoView = videoView;

            List<VideoBranchesViewModel> videoBranchView = new List<VideoBranchesViewModel>();
            var branchList = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode);

            // ToList materializes the branches before the loop, because branch and settings rows
            // are saved inside it.
            foreach (var branches in branchList.ToList())
            {
                int count = 0;
                VideoBranchesViewModel modelBranches = new VideoBranchesViewModel();
                modelBranches.BranchName = branches.BranchName;

                if (allBranches != null)
                {
                    // A branch counts as up to date only when its version string equals the master
                    // version string. The status set here comes from that comparison alone.
                    if (branches.VideoVersion != allBranches.VideoVersion)
                    {
                        branches.VideoStatus = "Not Updated";

                        // When either version is null, the branch and the master are both reset to
                        // "0" and saved. The branch also gets a fresh last-update timestamp. The
                        // reset happens after the status is set, so this page still shows the
                        // status from the comparison, and the next visit sees both at "0".
                        if (branches.VideoVersion == null || allBranches.VideoVersion == null)
                        {
                            branches.VideoVersion = "0";
                            branches.VideoLastUpdate = Utility.ConvertToTimestamp(DateTime.Now);
                            mmBranchService.UpdateMMBranch(branches);

                            allBranches.VideoVersion = "0";
                            mmBranchService.UpdateMMCustomizationSetting(allBranches);
                        }

                        modelBranches.VideoStatus = branches.VideoStatus;

                    }else if(branches.VideoVersion == allBranches.VideoVersion)
                    {
                        branches.VideoStatus = "Updated";

                        if (branches.VideoVersion == null || allBranches.VideoVersion == null)
                        {
                            branches.VideoVersion = "0";
                            branches.VideoLastUpdate = Utility.ConvertToTimestamp(DateTime.Now);
                            mmBranchService.UpdateMMBranch(branches);

                            allBranches.VideoVersion = "0";
                            mmBranchService.UpdateMMCustomizationSetting(allBranches);
                        }

                        modelBranches.VideoStatus = branches.VideoStatus;
                    }                    
                }                

                // The stored timestamp is converted back to a DateTime for display. Unlike
                // PhotoFrame, a timestamp of 0 gets no special handling here.
                modelBranches.VideoLastUpdate = Utility.ConvertToDateTime(branches.VideoLastUpdate);
                modelBranches.MagicMirrorCount = count++;
                videoBranchView.Add(modelBranches);
            }
            bigModel.VideoBranchView = videoBranchView;

            return View(bigModel);
        }

        /// <summary>
        /// Saves an uploaded video into the company's Videos folder and raises the video version. A
        /// missing file only redirects back.
        /// </summary>
        [HttpPost]
        public ActionResult Video(HttpPostedFileBase video)
        {
            string droplistnum = Session["droplistnum"] as string;
            Session["droplistnum"] = droplistnum;
            string indexlist = Session["indexlist"] as string;
            Session["indexlist"] = indexlist;

            MMCustomizationSetting allBranches = mmBranchService.GetUpdated(m => m.CompanyCode == MyHelper.CompanyCode).FirstOrDefault();

            if (video == null)
                return RedirectToAction("Video", "MagicMirror", new { MenuId = droplistnum, indexlist = indexlist });
            // Path.GetFileName keeps only the final part of the client-supplied name, so any
            // client directory is dropped before saving.
            string fileName = Path.GetFileName(video.FileName);
            // Path.Combine with a single argument returns that string unchanged, so the path ends
            // with a backslash and the file name is appended directly.
            string path = Path.Combine(magicMirror + MyHelper.CompanyName + "\\" + "Videos\\");           

            video.SaveAs(path + fileName);
           
            if (allBranches != null)
            {
                // A null version becomes 1 through Convert.ToInt32. An empty string would throw,
                // because this action has no guard.
                var videoVersion = Convert.ToInt32(allBranches.VideoVersion) + 1;

                allBranches.VideoVersion = videoVersion.ToString();

                mmBranchService.UpdateMMCustomizationSetting(allBranches);

                var branchList = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode);

                // All branches are flagged "Not Updated" so the status page shows that they still
                // need the new video.
                foreach (var branches in branchList)
                {
                    branches.VideoStatus = "Not Updated";
                    mmBranchService.UpdateMMBranch(branches);
                }
            }

            return RedirectToAction("Video", "MagicMirror", new { MenuId = droplistnum, indexlist = indexlist });
        }
        #endregion

        #region Photo Frame
        /// <summary>
        /// Same flow as DeleteVideo, applied to the PhotoFrames folder and the photo frame version.
        /// </summary>
        [HttpPost]
        public ActionResult Delete(string imageName)
        {
            string droplistnum = Session["droplistnum"] as string;
            Session["droplistnum"] = droplistnum;
            string indexlist = Session["indexlist"] as string;
            Session["indexlist"] = indexlist;

            MMCustomizationSetting allBranches = mmBranchService.GetUpdated(m => m.CompanyCode == MyHelper.CompanyCode).FirstOrDefault();

            string[] files = Directory.GetFiles(magicMirror + MyHelper.CompanyName + "\\PhotoFrames\\");
            foreach (string file in files)
            {
                FileInfo info = new FileInfo(file);
                string name = Path.GetFileName(file);
                if (name == imageName)
                {
                    System.IO.File.Delete(magicMirror + MyHelper.CompanyName + "\\PhotoFrames\\" + name);
                }
            }

            if (allBranches != null)
            {
                // As in DeleteVideo, a null version becomes 1 and an empty one throws.
                var photoFrameImageVersion = Convert.ToInt32(allBranches.PhotoFrameImageVersion) + 1;

                allBranches.PhotoFrameImageVersion = photoFrameImageVersion.ToString();

                mmBranchService.UpdateMMCustomizationSetting(allBranches);

                var branchList = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode);

                foreach (var branches in branchList)
                {
                    branches.PhotoFrameImageStatus = "Not Updated";
                    mmBranchService.UpdateMMBranch(branches);
                }
            }

            return RedirectToAction("PhotoFrame", "MagicMirror", new { MenuId = droplistnum, indexlist = indexlist });
        }

        /// <summary>
        /// Lists the photo frame images with their public URLs and each branch's photo frame sync
        /// status. The version comparison and reset work the same way as in Video().
        /// </summary>
        public ActionResult PhotoFrame()
        {
            Session["droplistnum"] = Request.QueryString["MenuId"];
            Session["indexlist"] = Request.QueryString["indexlist"];

            MMCustomizationSetting allBranches = mmBranchService.GetUpdated(m => m.CompanyCode == MyHelper.CompanyCode).FirstOrDefault();

            PhotoFrameUploadViewModel bigModel = new PhotoFrameUploadViewModel();
            string path = Path.Combine(magicMirror + MyHelper.CompanyName + "\\" + "PhotoFrames\\");
            CreateFolderIfNeeded(path);

            string[] files = Directory.GetFiles(magicMirror + MyHelper.CompanyName + "\\PhotoFrames\\");

            List<PhotoFrameViewModel> photoFrameView = new List<PhotoFrameViewModel>();

            foreach (string file in files)
            {
                var model = new PhotoFrameViewModel();
                FileInfo info = new FileInfo(file);
                model.imageName = Path.GetFileName(file);
                model.uploadedDate = System.IO.File.GetCreationTime(file);
                model.imageSize = info.Length / 1024;
                // The public URL is built from tormeToURL and mirrors the folder layout on disk:
                // MagicMirror/company/PhotoFrames/file name.
                model.imagePath = tormeToURL + "MagicMirror/" + MyHelper.CompanyName + "/PhotoFrames/" + Path.GetFileName(file);
                photoFrameView.Add(model);
            }
            bigModel.PhotoFrameViewModel = photoFrameView;

            List<PhotoFrameBranchesViewModel> photoFrameBranchView = new List<PhotoFrameBranchesViewModel>();
            var branchList = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode);

            foreach (var branches in branchList.ToList())
            {
                int count = 0;
                PhotoFrameBranchesViewModel modelBranches = new PhotoFrameBranchesViewModel();
                modelBranches.BranchName = branches.BranchName;

                if (allBranches != null)
                {
                    // The status is set before any null normalization, so a null version on either
                    // side is still reported with the status from this comparison.
                    if (branches.PhotoFrameImageVersion != allBranches.PhotoFrameImageVersion)
                    {
                        branches.PhotoFrameImageStatus = "Not Updated";

                        if (branches.PhotoFrameImageVersion == null || allBranches.PhotoFrameImageVersion == null)
                        {
                            branches.PhotoFrameImageVersion = "0";
                            branches.PhotoFrameImageLastUpdate = Utility.ConvertToTimestamp(DateTime.Now);
                            mmBranchService.UpdateMMBranch(branches);

                            allBranches.PhotoFrameImageVersion = "0";
                            mmBranchService.UpdateMMCustomizationSetting(allBranches);
                        }

                        modelBranches.PhotoFrameStatus = branches.PhotoFrameImageStatus;

                    }
                    else if (branches.PhotoFrameImageVersion == allBranches.PhotoFrameImageVersion)
                    {
                        branches.PhotoFrameImageStatus = "Updated";

                        if (branches.PhotoFrameImageVersion == null || allBranches.PhotoFrameImageVersion == null)
                        {
                            branches.PhotoFrameImageVersion = "0";
                            branches.PhotoFrameImageLastUpdate = Utility.ConvertToTimestamp(DateTime.Now);
                            mmBranchService.UpdateMMBranch(branches);

                            allBranches.PhotoFrameImageVersion = "0";
                            mmBranchService.UpdateMMCustomizationSetting(allBranches);
                        }

                        modelBranches.PhotoFrameStatus = branches.PhotoFrameImageStatus;
                    }
                }

                // A last-update timestamp of 0 is shown as the current time instead of being
                // converted.
                if (branches.PhotoFrameImageLastUpdate == 0)
                    modelBranches.PhotoFrameLastUpdate = DateTime.Now;
                else
                    modelBranches.PhotoFrameLastUpdate = Utility.ConvertToDateTime(branches.PhotoFrameImageLastUpdate);

                modelBranches.MagicMirrorCount = count++;
                photoFrameBranchView.Add(modelBranches);
            }
            bigModel.PhotoFrameBranchesView = photoFrameBranchView;

            return View(bigModel);
        }

        /// <summary>
        /// Saves an uploaded photo frame after checking its file name with Utility.IsImageFileName.
        /// A missing or rejected file redirects back without saving anything.
        /// </summary>
        [HttpPost]
        public ActionResult PhotoFrame(HttpPostedFileBase photoFrame)
        {
            string droplistnum = Session["droplistnum"] as string;
            Session["droplistnum"] = droplistnum;
            string indexlist = Session["indexlist"] as string;
            Session["indexlist"] = indexlist;

            MMCustomizationSetting allBranches = mmBranchService.GetUpdated(m => m.CompanyCode == MyHelper.CompanyCode).FirstOrDefault();

            if (photoFrame == null || !Utility.IsImageFileName(photoFrame.FileName))
                return RedirectToAction("PhotoFrame", "MagicMirror", new { MenuId = droplistnum, indexlist = indexlist });
            string fileName = Path.GetFileName(photoFrame.FileName);
            string path = Path.Combine(magicMirror + MyHelper.CompanyName + "\\" + "PhotoFrames\\");

            photoFrame.SaveAs(path + fileName);

            if (allBranches != null)
            {
                // Only this upload and EditMasterCopy map an empty version to "0" before parsing.
                // The delete actions and the video upload do not.
                if (string.IsNullOrEmpty(allBranches.PhotoFrameImageVersion))
                    allBranches.PhotoFrameImageVersion = "0";

                var photoFrameImageVersion = Convert.ToInt32(allBranches.PhotoFrameImageVersion) + 1;

                allBranches.PhotoFrameImageVersion = photoFrameImageVersion.ToString();

                mmBranchService.UpdateMMCustomizationSetting(allBranches);

                var branchList = mmBranchService.GetMany(m => m.CompanyCode == MyHelper.CompanyCode);

                foreach (var branches in branchList)
                {
                    branches.PhotoFrameImageStatus = "Not Updated";
                    mmBranchService.UpdateMMBranch(branches);
                }
            }

            return RedirectToAction("PhotoFrame", "MagicMirror", new { MenuId = droplistnum, indexlist = indexlist });
        }
        #endregion

        #region Helper        
        /// <summary>
        /// Creates the folder when it does not exist. It returns false only when creation throws,
        /// and true when the folder already exists or was created.
        /// </summary>
        bool CreateFolderIfNeeded(string path)
        {
            bool result = true;

            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch (Exception)
                {
                    result = false;
                }
            }
            return result;
        }
        #endregion
        
        /// <summary>
        /// Builds a health check PDF from the given records and publishes its URL in ViewBag.Pdf.
        /// It returns true only when the PDF file exists on disk afterwards, and any exception
        /// gives false.
        /// </summary>
        public bool GeneratePdf(List<MMHealthCheck> model)
        {
            bool result = false;            

            var date = System.DateTime.Now;

            string hours, minutes, seconds, day, month;
            string year = date.Year.ToString();
            hours = Utility.beautifyDateTime(date.Hour);
            minutes = Utility.beautifyDateTime(date.Minute);
            seconds = Utility.beautifyDateTime(date.Second);
            day = Utility.beautifyDateTime(date.Day);
            month = Utility.beautifyDateTime(date.Month);
            string formatedDate = hours + '.' + minutes + '.' + seconds + '@' + day + '.' + month + '.' + year;

            ViewBag.date = formatedDate;

            try
            {
                // The HTML and the PDF are written straight into the company folder, not into a
                // subfolder.
                string htmlLocation = magicMirror + MyHelper.CompanyName + "\\" + "MagicMirrorHealthCheckHtml" + formatedDate + ".html";

                if (!Directory.Exists(magicMirror + MyHelper.CompanyName))
                {
                    Directory.CreateDirectory(magicMirror + MyHelper.CompanyName);
                }

                // PDF and HTML files created more than one day ago, measured in UTC, are deleted
                // before new ones are written, so the company folder does not keep growing.
                var pdfList = new DirectoryInfo(magicMirror + MyHelper.CompanyName).GetFiles("*.pdf");
                foreach (var file in pdfList.Where(file => DateTime.UtcNow - file.CreationTimeUtc > TimeSpan.FromDays(1)))
                {
                    file.Delete();
                }

                var htmlList = new DirectoryInfo(magicMirror + MyHelper.CompanyName).GetFiles("*.html");
                foreach (var file in htmlList.Where(file => DateTime.UtcNow - file.CreationTimeUtc > TimeSpan.FromDays(1)))
                {
                    file.Delete();
                }

                bool isHtmlCreated = false;

                // The returned flag is not consulted. Success is judged by checking whether the
                // HTML file exists on disk.
                isHtmlCreated = createPDFHTML(htmlLocation, model);

                if (System.IO.File.Exists(htmlLocation))
                {
                    string Pdf = magicMirror + MyHelper.CompanyName + "\\" + "MagicMirrorHealthCheck" + formatedDate + ".pdf";
                    // The first record's BranchName is passed to the PDF call, so the list must
                    // not be empty. An empty list makes createPDFHTML fail before the HTML file is
                    // written, and this method then returns false.
                    bool isPdfCreated = Utility.createPDF(htmlLocation, model[0].BranchName, Pdf, true);

                    if (System.IO.File.Exists(Pdf))
                    {
                        result = true;
                        ViewBag.Pdf = tormeToURL + "MagicMirror/" + MyHelper.CompanyName + "/" + "MagicMirrorHealthCheck" + formatedDate + ".pdf";
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are swallowed here. A failure shows up only as the false result.
                ex.Message.ToString();
            }

            return result;
        }

        /// <summary>
        /// Fills the health check template with a branch header and one table row per record, then
        /// writes the result to htmlLocation. It returns true only when every step succeeds.
        /// </summary>
        public bool createPDFHTML(string htmlLocation, List<MMHealthCheck> model)
        {
            bool result = false;
            StreamReader sr = null;
            FileStream f1 = null;

            try
            {
                string body = string.Empty;
                string link = string.Empty;

                link = magicMirror + "MagicMirrorHealthCheckTemplate.html";

                string branchName = string.Empty;
                string HealthCheckContent = string.Empty;

                // All rows go into a single table. Rows use page-break-inside:avoid so that a row
                // is not split across PDF pages.
                HealthCheckContent += "<table style=\"width:940px;border-collapse:collapse;border:1px solid #COCOCO;text-align:center;page-break-inside : avoid; \">";
                // Server.MapPath turns the site-relative path into a server file path, and that
                // path is used as the src of the tick image.
                string tickImagePath = Server.MapPath("~/Images/tick.png");
                foreach (var item in model)
                {
                    // A message of exactly "OK" shows the tick image. Any other message is
                    // inserted into the cell as it is.
                    if(item.Message == "OK")
                        HealthCheckContent = HealthCheckContent + "<tr style=\"page-break-inside : avoid;\"><td style=\"width:30%;border: 1px solid #C0C0C0;\">" + Utility.ConvertToDateTime(item.Timestamp).ToString("dd/MM/yyyy") + "</td><td style=\"width:20%;border: 1px solid #C0C0C0;\">" + Utility.ConvertToDateTime(item.Timestamp).ToString("HH:mm") + "</td><td style=\"width:50%;border: 1px solid #C0C0C0;\"><img src=\"" + tickImagePath + "\" /></td></tr>";
                    else
                        HealthCheckContent = HealthCheckContent + "<tr style=\"page-break-inside : avoid;\"><td style=\"width:30%;border: 1px solid #C0C0C0;\">" + Utility.ConvertToDateTime(item.Timestamp).ToString("dd/MM/yyyy") + "</td><td style=\"width:20%;border: 1px solid #C0C0C0;\">" + Utility.ConvertToDateTime(item.Timestamp).ToString("HH:mm") + "</td><td style=\"width:50%;border: 1px solid #C0C0C0;\">" + item.Message + "</td></tr>";
                }
                HealthCheckContent += "</table>";

                // Reading model[0] throws on an empty list before any file is touched. The catch
                // block then leaves the result false.
                branchName = "<tr><td>" + model[0].BranchName + "</td><td>" + model[0].BranchName + "</td></tr>";

                if (System.IO.File.Exists(htmlLocation))
                    System.IO.File.Delete(htmlLocation);

                var sb = new System.Text.StringBuilder();
                sr = new StreamReader(link, System.Text.Encoding.Default);
                f1 = System.IO.File.Create(htmlLocation);
                string line;

                // Placeholders are replaced line by line, so each placeholder must appear whole on
                // one line of the template.
                while ((line = sr.ReadLine()) != null)
                {
                    line = line.Replace("{branchInfo}", branchName.ToString());
                    line = line.Replace("{HealthCheckContent}", HealthCheckContent.ToString());

                    sb.Append(line);
                    sb.Append(Environment.NewLine);
                }
                // The page is encoded as UTF-8 before writing. The template itself is read with
                // Encoding.Default.
                var data = new System.Text.UTF8Encoding(true).GetBytes(sb.ToString());

                f1.Write(data, 0, data.Length);
                f1.Dispose();
                // The stream is set to null after it is disposed, so the finally block skips it.
                // The reader is disposed in finally on every path.
                f1 = null;
                sr.DiscardBufferedData();
                result = true;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            finally
            {
                if (f1 != null)
                    f1.Dispose();
                if (sr != null)
                    sr.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Downloads an image from a URL on the same host as magicMirrorTemplateURL and returns it
        /// as a file download. Any other host, or a URL that is not absolute, gets 400 Bad Request.
        /// </summary>
        [HttpGet]
        public ActionResult GetImageFromUrl(string aURL)
        {
            Uri target;
            if (!Uri.TryCreate(aURL, UriKind.Absolute, out target) || !string.Equals(target.Host, new Uri(magicMirrorTemplateURL).Host, StringComparison.OrdinalIgnoreCase))
                return new HttpStatusCodeResult(HttpStatusCode.BadRequest);
            // The file name starts 5 characters after the first "Temp", which skips "Temp" and the
            // character after it. For example, ".../Temp/a.jpg" gives "a.jpg". If "Temp" is
            // absent, IndexOf returns -1 and the name starts at index 4.
            string fileName = aURL.Substring(aURL.IndexOf("Temp") + 5);
            Stream stream = null;
            var request = (HttpWebRequest)WebRequest.Create(aURL);
            var response = (HttpWebResponse)request.GetResponse();
            stream = response.GetResponseStream();
            // The response stream is handed to the FileResult, and the content type is always
            // image/jpeg whatever the source image is.
            return File(stream, "image/jpeg", fileName);
        }

        /// <summary>
        /// Returns true when any web gallery entry has an OriginalImageLocation equal to
        /// photoLocation, using ordinal string equality. An empty list gives false.
        /// </summary>
        bool IsAddedWeb(IEnumerable<MMWebPhotoGallery> webphotoGalleryList, string photoLocation)
        {
            bool result = false;
            foreach (var photo in webphotoGalleryList)
            {
                if (photo.OriginalImageLocation == photoLocation)
                { result = true; break; }
            }
            return result;
        }

        /// <summary>
        /// Does the same as IsAddedWeb, but checks Facebook gallery entries.
        /// </summary>
        bool IsAddedFacebook(IEnumerable<MMFacebookPhotoGallery> facebookphotoGalleryList, string photoLocation)
        {
            bool result = false;
            foreach (var photo in facebookphotoGalleryList)
            {
                if (photo.OriginalImageLocation == photoLocation)
                { result = true; break; }
            }
            return result;
        }
    }
}
