// Stand-in for Microsoft.Web.Administration (IIS can't be had here). A plain stand-in: the pools and
// sites that CommitChanges writes are kept in an XML file laid out like applicationHost.config, so a
// later ServerManager sees what an earlier one added. Nothing is served from them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    public enum ManagedPipelineMode
    {
        Integrated = 0,
        Classic = 1
    }

    public enum ProcessModelIdentityType
    {
        LocalSystem = 0,
        LocalService = 1,
        NetworkService = 2,
        SpecificUser = 3,
        ApplicationPoolIdentity = 4
    }

    public class ServerManager : IDisposable
    {
        /// <summary>Where the file lives unless a path is given: IIS_APPLICATIONHOST_CONFIG, else the
        /// user's local application data.</summary>
        public static string DefaultConfigurationPath =>
            Environment.GetEnvironmentVariable("IIS_APPLICATIONHOST_CONFIG")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "inetsrv", "applicationHost.config");

        private readonly string path;

        public ServerManager() : this(null)
        {
        }

        /// <summary>A path whose environment variables don't expand, or whose folder is missing
        /// (such as the Windows one), falls back to the default file.</summary>
        public ServerManager(string applicationHostConfigurationPath)
        {
            var expanded = applicationHostConfigurationPath == null ? null : Environment.ExpandEnvironmentVariables(applicationHostConfigurationPath);
            path = expanded != null && !expanded.Contains("%") && Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(expanded)))
                ? expanded
                : DefaultConfigurationPath;
            ApplicationPools = new ApplicationPoolCollection();
            Sites = new SiteCollection();
            if (File.Exists(path))
                Load(XDocument.Load(path).Root.Element("system.applicationHost"));
        }

        public ApplicationPoolCollection ApplicationPools { get; }

        public SiteCollection Sites { get; }

        public void CommitChanges()
        {
            var host = new XElement("system.applicationHost",
                new XElement("applicationPools", ApplicationPools.Select(p => new XElement("add",
                    new XAttribute("name", p.Name),
                    new XAttribute("managedRuntimeVersion", p.ManagedRuntimeVersion ?? ""),
                    new XAttribute("managedPipelineMode", p.ManagedPipelineMode),
                    new XAttribute("enable32BitAppOnWin64", p.Enable32BitAppOnWin64),
                    new XAttribute("autoStart", p.AutoStart),
                    new XElement("processModel", new XAttribute("identityType", p.ProcessModel.IdentityType))))),
                new XElement("sites", Sites.Select(s => new XElement("site",
                    new XAttribute("name", s.Name),
                    new XAttribute("id", s.Id),
                    s.Applications.Select(a => new XElement("application",
                        new XAttribute("path", a.Path),
                        new XAttribute("applicationPool", a.ApplicationPoolName ?? ""),
                        new XElement("virtualDirectory", new XAttribute("path", "/"), new XAttribute("physicalPath", a.PhysicalPath ?? "")))),
                    new XElement("bindings", s.Bindings.Select(b => new XElement("binding",
                        new XAttribute("protocol", b.Protocol),
                        new XAttribute("bindingInformation", b.BindingInformation)))),
                    new XElement("applicationDefaults", new XAttribute("applicationPool", s.ApplicationDefaults.ApplicationPoolName ?? ""))))));
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            new XDocument(new XElement("configuration", host)).Save(path);
        }

        private void Load(XElement host)
        {
            foreach (var e in host.Element("applicationPools").Elements("add"))
            {
                var pool = ApplicationPools.Add((string)e.Attribute("name"));
                pool.ManagedRuntimeVersion = (string)e.Attribute("managedRuntimeVersion");
                pool.ManagedPipelineMode = (ManagedPipelineMode)Enum.Parse(typeof(ManagedPipelineMode), (string)e.Attribute("managedPipelineMode"));
                pool.Enable32BitAppOnWin64 = (bool)e.Attribute("enable32BitAppOnWin64");
                pool.AutoStart = (bool)e.Attribute("autoStart");
                pool.ProcessModel.IdentityType = (ProcessModelIdentityType)Enum.Parse(typeof(ProcessModelIdentityType), (string)e.Element("processModel").Attribute("identityType"));
            }
            foreach (var e in host.Element("sites").Elements("site"))
            {
                var site = new Site((string)e.Attribute("name"), (long)e.Attribute("id"));
                site.ApplicationDefaults.ApplicationPoolName = (string)e.Element("applicationDefaults").Attribute("applicationPool");
                foreach (var b in e.Element("bindings").Elements("binding"))
                    site.Bindings.Add(new Binding((string)b.Attribute("protocol"), (string)b.Attribute("bindingInformation")));
                foreach (var a in e.Elements("application"))
                    site.Applications.Add(new Application((string)a.Attribute("path"), (string)a.Element("virtualDirectory").Attribute("physicalPath")) { ApplicationPoolName = (string)a.Attribute("applicationPool") });
                Sites.Add(site);
            }
        }

        public void Dispose()
        {
        }
    }

    public class ApplicationPoolCollection : List<ApplicationPool>
    {
        public ApplicationPool this[string name] => this.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));

        /// <summary>Adds a pool with IIS's defaults; a name already taken throws.</summary>
        public ApplicationPool Add(string name)
        {
            if (this[name] != null)
                throw new InvalidOperationException("Cannot add duplicate collection entry of type 'add' with unique key attribute 'name' set to '" + name + "'");
            var pool = new ApplicationPool { Name = name };
            Add(pool);
            return pool;
        }
    }

    public class ApplicationPool
    {
        public string Name { get; set; }
        public string ManagedRuntimeVersion { get; set; } = "v4.0";
        public ManagedPipelineMode ManagedPipelineMode { get; set; }
        public bool Enable32BitAppOnWin64 { get; set; }
        public bool AutoStart { get; set; } = true;
        public ApplicationPoolProcessModel ProcessModel { get; } = new ApplicationPoolProcessModel();
    }

    public class ApplicationPoolProcessModel
    {
        public ProcessModelIdentityType IdentityType { get; set; } = ProcessModelIdentityType.ApplicationPoolIdentity;
    }

    public class SiteCollection : List<Site>
    {
        public Site this[string name] => this.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));

        /// <summary>Adds a site with one binding and its root application "/" at physicalPath.</summary>
        public Site Add(string name, string bindingProtocol, string bindingInformation, string physicalPath)
        {
            if (this[name] != null)
                throw new InvalidOperationException("Cannot add duplicate collection entry of type 'site' with unique key attribute 'name' set to '" + name + "'");
            var site = new Site(name, this.Select(s => s.Id).DefaultIfEmpty(0).Max() + 1);
            site.Bindings.Add(new Binding(bindingProtocol, bindingInformation));
            site.Applications.Add(new Application("/", physicalPath));
            Add(site);
            return site;
        }
    }

    public class Site
    {
        internal Site(string name, long id)
        {
            Name = name;
            Id = id;
        }

        public string Name { get; set; }
        public long Id { get; set; }
        public List<Binding> Bindings { get; } = new List<Binding>();
        public List<Application> Applications { get; } = new List<Application>();
        public ApplicationDefaults ApplicationDefaults { get; } = new ApplicationDefaults();
    }

    public class ApplicationDefaults
    {
        public string ApplicationPoolName { get; set; }
    }

    public class Application
    {
        internal Application(string path, string physicalPath)
        {
            Path = path;
            PhysicalPath = physicalPath;
        }

        public string Path { get; set; }
        public string PhysicalPath { get; set; }
        public string ApplicationPoolName { get; set; }
    }

    public class Binding
    {
        internal Binding(string protocol, string bindingInformation)
        {
            Protocol = protocol;
            BindingInformation = bindingInformation;
        }

        public string Protocol { get; }

        /// <summary>"address:port:host"; an address of "*" or nothing means every address.</summary>
        public string BindingInformation { get; }

        public string Host => BindingInformation.Split(':').ElementAtOrDefault(2) ?? "";

        public IPEndPoint EndPoint
        {
            get
            {
                var parts = BindingInformation.Split(':');
                var address = parts[0] == "*" || parts[0] == "" ? IPAddress.Any : IPAddress.Parse(parts[0]);
                return new IPEndPoint(address, int.Parse(parts[1]));
            }
        }
    }
}
