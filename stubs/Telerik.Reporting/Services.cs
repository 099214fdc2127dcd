// Stands in for Telerik Reporting (commercial, not served by any registry): the REST report service
// base controller and its configuration (resolvers, storage). The HTML5 viewer protocol is not
// served; the controller only carries the configuration the app sets.
using System;
using System.IO;
using System.Web.Http;

namespace Telerik.Reporting.Cache.Interfaces
{
    public interface IStorage { }
}

namespace Telerik.Reporting.Cache.File
{
    /// <summary>Keeps the report service's cache under a folder, created on first use.</summary>
    public class FileStorage : Telerik.Reporting.Cache.Interfaces.IStorage
    {
        public FileStorage(string directory) { }
    }
}

namespace Telerik.Reporting.Services.Engine
{
    public interface IReportResolver { }
}

namespace Telerik.Reporting.Services
{
    using Telerik.Reporting.Services.Engine;

    /// <summary>A chain of report resolvers; the stand-in service resolves no report.</summary>
    public abstract class ReportResolverBase : IReportResolver
    {
        public ReportResolverBase AddFallbackResolver(IReportResolver resolver) => this;
    }

    /// <summary>Names the folder of report definition files.</summary>
    public class ReportFileResolver : ReportResolverBase
    {
        public ReportFileResolver(string repositoryDirectory) { }
    }

    /// <summary>Resolves reports by type name.</summary>
    public class ReportTypeResolver : ReportResolverBase { }

    public interface IReportServiceConfiguration
    {
        string HostAppId { get; set; }
        Telerik.Reporting.Cache.Interfaces.IStorage Storage { get; set; }
        IReportResolver ReportResolver { get; set; }
    }

    public class ReportServiceConfiguration : IReportServiceConfiguration
    {
        public string HostAppId { get; set; }
        public Telerik.Reporting.Cache.Interfaces.IStorage Storage { get; set; }
        public IReportResolver ReportResolver { get; set; }
    }
}

namespace Telerik.Reporting.Services.WebApi
{
    /// <summary>Base of the app's report service controller.</summary>
    public abstract class ReportsControllerBase : ApiController
    {
        public Telerik.Reporting.Services.IReportServiceConfiguration ReportServiceConfiguration { get; set; }
    }
}
