using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Hosting;
using Newtonsoft.Json.Linq;
using TormeTo.Models;
using TormeTo.Services.SingularService;

namespace TormeTo.Facades
{
    /// <summary>Branch settings of the site pages, read from Webconfig/SiteConfig.json.</summary>
    public class FFBranchFacade
    {
        /// <summary>
        /// The cameras whose hours outside the site timing take the staff-timing values: the
        /// serials listed under "StaffTimingCameras".
        /// </summary>
        public List<FFCamera> GetCameraHardTimingStaffIncrement()
        {
            var path = HostingEnvironment.MapPath("~/Webconfig/SiteConfig.json");
            if (path == null || !File.Exists(path)) return new List<FFCamera>();
            var serials = (JObject.Parse(File.ReadAllText(path))["StaffTimingCameras"] ?? new JArray()).Select(t => (string)t).ToList();
            return MvcApplication.container.GetInstance<IFFCameraService>().GetCameras(c => serials.Contains(c.Serial)).ToList();
        }
    }
}
