/*
 * Records which report page the current user has just opened. It builds an FFRecentView from the
 * user record and the current request, then hands it to the composite service.
 */
using System.Web;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
namespace TormeTo.Helper
{
    public class CacheHelper
    {
        private readonly IFFCompositeService ffCompositeService;
        private readonly IUserService userService;
        
        public CacheHelper(
            IFFCompositeService ffCompositeService,
            IUserService userService
        )
        {
            this.ffCompositeService = ffCompositeService;
            this.userService = userService;
        }

        /// <summary>
        /// recent viewed report by user
        /// </summary>
        public void CacheRecentView(string reportType)
        {
            // This needs a live request. The user found under MyHelper.UserName must exist,
            // because its ID is read directly, and the link comes from HttpContext.Current.
            var user = this.userService.GetUser(MyHelper.UserName);
            FFRecentView recentView = new FFRecentView();
            recentView.LastView = System.DateTime.Now;
            // AbsolutePath drops the host and query string, so views of one page with different
            // query values store the same link.
            recentView.ReportLink = System.Web.HttpContext.Current.Request.Url.AbsolutePath;
            recentView.ReportType = reportType;
            recentView.UserId = user.ID;

            ffCompositeService.CacheRecentView(recentView);
        }
    }

}
