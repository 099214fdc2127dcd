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
        public FileStorage() : this(Path.Combine(Path.GetTempPath(), "TelerikReporting")) { }
        public FileStorage(string directory) { Directory = directory; }
        public string Directory { get; }
    }
}

namespace Telerik.Reporting.Services.Engine
{
    public interface IReportResolver
    {
        ReportSource Resolve(string report);
    }
}

namespace Telerik.Reporting.Services
{
    using Telerik.Reporting.Services.Engine;

    public abstract class ReportResolverBase : IReportResolver
    {
        private IReportResolver fallback;

        public ReportResolverBase AddFallbackResolver(IReportResolver resolver)
        {
            fallback = resolver;
            return this;
        }

        public ReportSource Resolve(string report) => ResolveReport(report) ?? fallback?.Resolve(report);

        protected abstract ReportSource ResolveReport(string report);
    }

    /// <summary>Resolves report definition files under a folder. The stand-in reads no definition
    /// file format, so it passes every name on to its fallback.</summary>
    public class ReportFileResolver : ReportResolverBase
    {
        public ReportFileResolver(string repositoryDirectory) { RepositoryDirectory = repositoryDirectory; }
        public string RepositoryDirectory { get; }
        protected override ReportSource ResolveReport(string report) => null;
    }

    /// <summary>Resolves a report given by its type name.</summary>
    public class ReportTypeResolver : ReportResolverBase
    {
        protected override ReportSource ResolveReport(string report) => new TypeReportSource { TypeName = report };
    }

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
