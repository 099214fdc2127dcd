using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;
using SimpleInjector;
using SimpleInjector.Integration.Web.Mvc;
using TormeTo.App_Start;

namespace TormeTo
{
    /// <summary>
    /// The web application: routes, the Web API configuration, global filters and logging at start.
    /// The container is the one Bootstrapper.Initialise (run by WebActivator after this start) hands
    /// to MVC's resolver; the report classes read it from here.
    /// </summary>
    public class MvcApplication : HttpApplication
    {
        public static Container container
        {
            get { return (DependencyResolver.Current as SimpleInjectorDependencyResolver)?.Container; }
        }

        protected void Application_Start()
        {
            // The folder settings of Web.config are relative to the web root.
            Directory.SetCurrentDirectory(HttpRuntime.AppDomainAppPath);
            log4net.Config.XmlConfigurator.Configure();

            AreaRegistration.RegisterAllAreas();
            GlobalConfiguration.Configure(RegisterWebApi);
            GlobalFilters.Filters.Add(new HandleErrorAttribute());
            Code52_i18n.Start();
            RegisterRoutes(RouteTable.Routes);
            // The maps declared here (the product, brand, category and ESL tag view models; a user's FFBranchAccess as the UserAccessVM
            // whose branchIds the camera lists filter by); the other pairs the
            // controllers map are made on first use, members without a match left at their defaults.
            AutoMapper.Mapper.Initialize(cfg =>
            {
                cfg.CreateMissingTypeMaps = true;
                // Maps made on first use copy the members both sides have; the rest stay unset.
                cfg.ValidateInlineMaps = false;
                cfg.CreateMap<ViewModel.ProductBrandViewModel, Models.ProductBrand>().ReverseMap();
                cfg.CreateMap<ViewModel.ProductViewModel, Models.Product>().ReverseMap();
                cfg.CreateMap<ViewModel.ProductCategoryViewModel, Models.ProductCategory>().ReverseMap();
                cfg.CreateMap<Models.EslTag, ViewModel.EslTagViewModel>().ReverseMap();
                cfg.CreateMap<IEnumerable<Models.FFUserAccess>, ViewModel.UserAccessVM>().ConvertUsing(a => new ViewModel.UserAccessVM { branchIds = a.Select(s => s.BranchId).ToList(), branchCodes = a.Select(s => s.Branch.BranchCode).ToList() });
            });
        }

        private static void RegisterWebApi(HttpConfiguration config)
        {
            config.MapHttpAttributeRoutes();
            // The report service (Views/FensaTix/Controllers/ReportsController).
            config.Routes.MapHttpRoute("ReportsApi", "api/reports/{action}/{id}", new { controller = "Reports", id = RouteParameter.Optional });
            // Web API controllers are called by action name, e.g. /api/Action/sendMail.
            config.Routes.MapHttpRoute("DefaultApi", "api/{controller}/{action}/{id}", new { id = RouteParameter.Optional });
        }

        private static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");
            routes.MapRoute("Default", "{controller}/{action}/{id}",
                new { controller = Enums.Pages.Dashboard.ControllerName, action = Enums.Pages.Dashboard.ActionName, id = UrlParameter.Optional });
        }
    }
}
