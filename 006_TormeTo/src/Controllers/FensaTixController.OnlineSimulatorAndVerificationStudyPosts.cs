/*
 * Handles the posts for the camera simulator and the verification study, keyed by video schedule.
 * OnlineSimulator maps the posted settings onto a stored schedule's camera and saves them. It then
 * writes them as a key=value text file beside the schedule's video in the Fensatix folder,
 * shortens the video, and returns a link once the joined short video exists. SaveSetting stores
 * the same mapping without any file work. The verification actions either compute in/out accuracy
 * percentages from system and manual counts or add log remarks row by row, and the report action
 * picks which studies to load from the current role.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceProcess;
using System.IO;
using System.Web.Mvc;
using System.Web.UI.WebControls;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.Services.CompositeService;
using Telerik.Reporting.Services;
using TextBox = Telerik.Reporting.TextBox;
using System.Security.Cryptography;
using RabbitMQ.Client;
using Ionic.Zip;
using RestSharp;
using System.Reflection;
using TormeTo.ViewModel;
using System.DirectoryServices;
using System.Transactions;
using System.Windows;
using System.Web.UI;
using AutoMapper;

namespace TormeTo.Controllers

{
    [Authorize]
    public partial class FensaTixController : Controller
    {
        
        [HttpPost]
        public JsonResult OnlineSimulator([System.Web.Http.FromUri] int id, FFCameraSimulatorSettingViewModel viewmodel)
        {
            // write file
            string mypath = Utility.Root() + $"Fensatix\\";
            bool videoExist = false;
            string message = "";
            try
            {
                var setting = viewmodel;
                // The schedule loaded by id supplies both the camera the setting belongs to and
                // the FileName that every path below is built from.
                var videos = ffCompositeService.GetVideoScheduleById(id);
                //write setting
                var ffsetting = Mapper.Map<FFCameraSimulatorSetting>(setting);
                // Both the navigation property and its key come from the schedule's camera, so the
                // saved setting is attached to that camera.
                ffsetting.Camera = videos.FFCamera;
                ffsetting.CameraId = videos.FFCamera.ID;
                ffCompositeService.UpdateSimulatorSetting(ffsetting);

                // The config path is the Fensatix folder plus FileName plus _short_config.txt;
                // this StreamWriter constructor overwrites any existing file.
                using (StreamWriter outputFile = new StreamWriter(mypath + videos.FileName + "_short_config.txt"))
                {
                    // Each public property of the view model becomes one Name=value line. A bool
                    // is written as 1 or 0, so a true property Foo gives Foo=1; any other type
                    // uses its ToString form.
                    var fields = setting.GetType().GetProperties();
                    foreach (var field in fields)
                    {
                        if (field.PropertyType == typeof(bool))
                            outputFile.WriteLine("{0}={1}", field.Name, ((bool)field.GetValue(setting, null) == true) ? 1 : 0);
                        else
                            outputFile.WriteLine("{0}={1}", field.Name, field.GetValue(setting, null));
                    }
                }

                if (!string.IsNullOrEmpty(videos.FileName))
                {

                    if (videos.FileName != "")
                    {
                        // ShortenVideo gets the folder, the base name and the .avi extension; the
                        // check below looks for FileName_short_video_join.mp4 in the same folder.
                        Utility.ShortenVideo(mypath, videos.FileName, ".avi");
                    }
                }

                var viewModel = new FFOnlineSimulatorViewModel();

               
                if (System.IO.File.Exists(mypath + videos.FileName + "_short_video_join.mp4"))
                {
                    videoExist = true;
                    viewModel.VideoLink = String.Concat(Request.Url.Scheme, "://", Request.Url.Authority , "/FensaTix/" , videos.FileName , "_short_video_join.mp4");

                }

                ViewBag.videoExist = videoExist;
                // VideoLink stays null when the joined file is absent, so the JSON shows whether a
                // video is ready.
                return new JsonResult { Data = viewModel, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            catch (Exception ex)
            {

            }

            // Reached only when a step above throws; the data is then null.
            return new JsonResult { Data = null, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        [HttpGet]
        public JsonResult getTextData(string fileName)
        {
            string json = "";

            // Builds the public URL of a file in the FensaTix folder without checking that the
            // file exists.
            json = Request.Url.Scheme + "://" + Request.Url.Authority + "/FensaTix/" + fileName;
           

            return new JsonResult { Data = json, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        [HttpPost]
        [ActionName("SaveSetting")]
        public JsonResult SaveSetting([System.Web.Http.FromUri] int id, FFCameraSimulatorSettingViewModel viewmodel)
        {

            string mypath = Utility.Root() + $"Fensatix\\";
            bool videoExist = false;
            string message = "";
            try
            {
                var setting = viewmodel;
                var videos = ffCompositeService.GetVideoScheduleById(id);
                //write setting
                var ffsetting = Mapper.Map<FFCameraSimulatorSetting>(setting);
                ffsetting.Camera = videos.FFCamera;
                // Unlike OnlineSimulator, this sets only Camera, calls UpdateSetting and writes no
                // files.
                ffCompositeService.UpdateSetting(ffsetting);
            }
            catch (Exception ex)
            {
                // A failure returns status 500 with data false, while success returns data null.
                Response.StatusCode = 500;
                return new JsonResult { Data = false, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }


            return new JsonResult { Data = null, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        [HttpPost]
        public ActionResult VerificationStudyPost(
                        string sys_countin,
                        string sys_countout,
                        string ml_countin,
                        string ml_countout,
                        string Hresult_in,
                        string Hresult_out,
                        string Hid,
                        string Overallcomment
                        )
        {

            double accurracyIN = 0;
            // Accuracy is the smaller count divided by the larger, times 100. With sys 80 and ml
            // 100 it is 80; with sys 120 and ml 100 it is about 83.33. When both are 0 it stays 0.
            // A null string converts to 0, and non-numeric text throws FormatException.
            if (Convert.ToInt32(sys_countin) > Convert.ToInt32(ml_countin))
                accurracyIN =  (double)(Convert.ToDecimal(ml_countin) / Convert.ToDecimal(sys_countin)) * 100.0;
            else if (Convert.ToInt32(ml_countin) != 0)
                accurracyIN = (double)(Convert.ToDecimal(sys_countin) / Convert.ToDecimal(ml_countin)) * 100.0;

            double accurracyOUT = 0;
            // Same rule for the out counts: with sys 50 and ml 40 the result is 40/50*100 = 80.
            if (Convert.ToInt32(sys_countout) > Convert.ToInt32(ml_countout))
                accurracyOUT = (double)(Convert.ToDecimal(ml_countout) / Convert.ToDecimal(sys_countout)) * 100.0;
            else if (Convert.ToInt32(ml_countout) != 0)
                accurracyOUT = (double)(Convert.ToDecimal(sys_countout) / Convert.ToDecimal(ml_countout)) * 100.0;

            // The counts are passed on as the original strings, and the accuracies as doubles
            // formatted in the current culture.
            ffVideoScheduleService.VerificationStudyPost(
                                                        sys_countin,
                                                        sys_countout,
                                                        ml_countin,
                                                        ml_countout,
                                                        accurracyIN.ToString(),
                                                        accurracyOUT.ToString(),
                                                        Hid,
                                                        Overallcomment
                                                        );
            return Json(true, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public ActionResult VerificationStudyPost1(FFVideoSchduleLogRemarksViewModel passmodel)
        {
            // The remark fields arrive as parallel arrays indexed by insert_id, so each other
            // array needs at least as many entries. Each index adds one remark, and a bad date or
            // number throws partway through after earlier rows were already added.
            for (int i = 0; i < passmodel.insert_id.Count(); i++)
            {
                var ffvideologremarks = new FFVideoScheduleLogRemark();
                ffvideologremarks.FFVideoScheduleId = Convert.ToInt64(passmodel.insert_id[i]);
                ffvideologremarks.LogRemarkDateTime = Convert.ToDateTime(passmodel.insert_time[i]);
                ffvideologremarks.CountIn  = Convert.ToInt32(passmodel.insert_in[i]);
                ffvideologremarks.CountOut = Convert.ToInt32(passmodel.insert_out[i]);
                ffvideologremarks.Remark = passmodel.insert_remark[i];
                //add
                ffVideoScheduleLogRemarkService.Add(ffvideologremarks);
            }

            return Json(true, JsonRequestBehavior.AllowGet);
        }

        // GET: /VerificationStudyReport/
        public ActionResult VerificationStudyReport(string MenuId)
        {
            // Both session values are read from the query string itself, not from the MenuId
            // parameter.
            Session["droplistnum"] = Request.QueryString["MenuId"];
            Session["indexlist"] = Request.QueryString["indexlist"];

            var model = new FFVerificationStudyReportViewModel();

            // The role decides the scope: superadmin gets every report, demo gets a fixed list of
            // six schedule ids, and any other role is filtered by the company code.
            if (MyHelper.Role == "superadmin")
                model.VerificationStudyReport = ffVideoStudyReportService.GetVerificationStudyReport().ToList();
            else if (MyHelper.Role == "demo")
            {
                List<long> idlist = new List<long>();
                idlist.Add(303);
                idlist.Add(410);
                idlist.Add(397);
                idlist.Add(398);
                idlist.Add(395);
                idlist.Add(407);

                model.VerificationStudyReport = ffVideoStudyReportService.GetVerificationStudyReport(idlist).ToList();
            }
            else
                model.VerificationStudyReport = ffVideoStudyReportService.GetVerificationStudyReport(MyHelper.CompanyCode).ToList();

            // blinkingLine is true only when the camera setting's DataAdjustment is exactly zero.
            if (model.ffcamera.CameraSetting.DataAdjustment != 0)
            {
                ViewBag.blinkingLine = false;
            }
            else
            {
                ViewBag.blinkingLine = true;
            }

            return View(model);
        }
    }



}
