/*
 * Builds view or API models from database models by copying one property at a time. Each method
 * creates a new object and reads its source without any null checks. A property added to either
 * side is not copied until a matching assignment line is added here.
 */
using TormeTo.Models;
using System;
using System.Web;

namespace TormeTo.Converter
{
    public static class ModelConverter
    {
        public static ViewModel.FFVideoScheduleAPI FFVideoScheduleToAPI(Models.FFVideoSchedule model)
        {
            var vm = new ViewModel.FFVideoScheduleAPI();
            // The schedule's FFCamera must be loaded and non-null, because every camera field
            // below is read through it.
            var cam = model.FFCamera;

            vm.IP = cam.IP;
            vm.Port = cam.Port;
            vm.ExternalIP = cam.ExternalIP;
            vm.ExternalPort = cam.ExternalPort;
            vm.HTTPS = cam.HTTPS;
            vm.Username = cam.Username;
            // The camera's stored username and password go into the API model unchanged, so
            // anything that serializes this model exposes them.
            vm.Password = cam.Password;
            vm.CameraModel = cam.CameraModel;
            // Only the session key, duration and schedule time come from the schedule itself;
            // everything else comes from its camera.
            vm.SessionKey = model.SessionKey;
            vm.Duration = model.Duration;
            vm.ScheduleDateTime = model.ScheduleDateTime;
            vm.BranchName = cam.BranchName;
            vm.CameraName = cam.CameraName;


            return vm;
        }

        public static ViewModel.FFCameraSettingViewModel FFCameraSettingToView(FFCameraSetting model)
        {
            var vm = new ViewModel.FFCameraSettingViewModel();
            // All seventeen settings are copied one-to-one with no conversion or range checks.
            vm.ConvexHull = model.ConvexHull;
            vm.IgnoreLeft = model.IgnoreLeft;
            vm.IgnoreRight = model.IgnoreRight;
            vm.InvertIn = model.InvertIn;
            vm.LineIn = model.LineIn;
            vm.LineOut = model.LineOut;
            vm.MinSize = model.MinSize;
            vm.Morph = model.Morph;
            vm.Radius = model.Radius;
            vm.Recording = model.Recording;
            vm.RoiH = model.RoiH;
            vm.RoiW = model.RoiW;
            vm.RoiX = model.RoiX;
            vm.RoiY = model.RoiY;
            vm.SecondMorph = model.SecondMorph;
            vm.Sensitivity = model.Sensitivity;
            vm.Watershed = model.Watershed;
            return vm;
        }
    }
}
