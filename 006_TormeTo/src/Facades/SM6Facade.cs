using System.Collections.Generic;
using System.Linq;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;

namespace TormeTo.Facades
{
    /// <summary>The video upload state of a branch's recording schedules.</summary>
    public static class SM6Facade
    {
        public static string getBranchNetwerkCode(long branchId) => MvcApplication.container.GetInstance<IFFBranchService>().GetBranch(branchId)?.BranchCode;

        /// <summary>
        /// The schedules of the branch's cameras, each with the upload state of its camera (uploaded
        /// once the schedule has a video file); with uploadedOnly, only the uploaded ones.
        /// </summary>
        public static IEnumerable<FFVideoSchedule> getVideoStatusByBranch(string branchCode, IEnumerable<FFVideoSchedule> schedules, bool uploadedOnly)
        {
            var result = schedules.Where(s => s.FFCamera != null && s.FFCamera.BranchCode == branchCode).ToList();
            result.ForEach(s => s.DevicesUpload = new List<DeviceUploadStatus> { new DeviceUploadStatus { serial = s.FFCamera.Serial, uploaded = !string.IsNullOrEmpty(s.FileName) } });
            return uploadedOnly ? result.Where(s => s.DevicesUpload.All(d => d.uploaded)).ToList() : result;
        }
    }
}
