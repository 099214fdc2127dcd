/*
 * Holds the data shapes used by the module updater. They cover listed modules with installed and
 * database revision numbers, uploaded update archives with an MD5 and SQL changes, the endpoints
 * that trigger the updater, and database connection settings per module. Port is the one type with
 * behaviour: it builds its display text from its three string fields on every read. The types hold
 * no shared state and need no order of calls.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class ModuleListVM
    {
        public Int64 Id { get; set; }
        public String ModuleId { get; set; }
        public String ModuleName { get; set; }
        public String ServerAddress { get; set; }
        public Int64 PortNumber { get; set; }
        public Boolean IsInstalled { get; set; }
        public Int64 CurrentRevision { get; set; }
        public Int64 DBRevision { get; set; }
        /// <summary>
        /// Nullable, so a module row may carry no last-update time at all.
        /// </summary>
        public DateTime? LastUpdatedDateTime { get; set; }
    }

    public class ModuleVersionVM
    {
        public String ModuleId { get; set; }
        public String ZipFileName { get; set; }
        public Int64 ModuleRevision { get; set; }
        public String UpdateArchiveMd5 { get; set; }
        public Boolean HasDbChanges { get; set; }
        public String SQLChanges { get; set; }
        public Int64 IsReleased { get; set; }
    }

    public class UpdateArchiveRetailCamModuleVM
    {
        public String ModuleId { get; set; }
        public String ModuleName { get; set; }
        public Boolean IsCodeFirst { get; set; }
        public String IncludeFolders { get; set; }
        public String IncludeFiles { get; set; }
        public String ApiToUploadPackage { get; set; }
    }

    /// <summary>
    /// Unset members keep their initial values of 0, false or null, so a package built without a
    /// revision, DB-change flag or release value still holds zero and false for them.
    /// </summary>
    public class UploadPackageVM {
        public String ModuleId { get; set; }
        public String FileName { get; set; }
        public Int64 CurrentRevision { get; set; } = 0;
        public String MD5 { get; set; }
        public Boolean HasDbChanges { get; set; } = false;
        public String SQLChanges { get; set; }
        public Int64 IsReleased { get; set; } = 0;
        public String ChangeLog { get; set; }
    }

    public class RetailCamModuleVM
    {
        public Guid ModuleId { get; set; }
        public String ModuleName { get; set; }
        public Int64 PortNumber { get; set; }
        public Boolean Duplicatable { get; set; }
        public Boolean IsCodeFirst { get; set; }
    }

    public class ModuleUpdaterConfigVM
    {
        public String TriggerModuleUpdaterServerAddress { get; set; }
        public List<ModuleUpdaterURLConfigVM> ToTriggerModuleUpdaterURL { get; set; }
    }
    public class ModuleUpdaterURLConfigVM
    {
        public String ServerAddress { get; set; }
        public Boolean IsSecure { get; set; }
        public Int64 PortNumber { get; set; }
        public Int64 InstallRevision { get; set; }
        public DateTime CreatedDateTime { get; set; }
    }
    /// <summary>
    /// Port
    /// </summary>
    public class Port
    {
        /// <summary>
        /// Display format: {process_name} ({protocol} port {port_number})
        /// </summary>
        public String name {
            // Formatted on every read. For example, process_name "web", protocol "TCP" and
            // port_number "80" give "web (TCP port 80)". A null field formats as empty text, as
            // String.Format does with null arguments.
            get {
                return String.Format("{0} ({1} port {2})", process_name, protocol, port_number);
            }
            // The empty setter lets assignments compile and run but discards the value, so name
            // always follows the three fields below.
            set { }
        }
        public String port_number { get; set; }
        public String process_name { get; set; }
        public String protocol { get; set; }
    }
    public class RetailCamModuleConfigVM
    {
        /// <summary>
        /// Both members start non-null, an empty list and an empty string, so a new instance can be
        /// iterated or concatenated without null checks.
        /// </summary>
        public List<DBConnectionVM> DatabaseConnectionString { get; set; }= new List<DBConnectionVM>();
        public String RetailCamModuleURL { get; set; } = "";
    }

    public class DBConnectionVM
    {
        public String Name { get; set; }
        public String DataSource { get; set; }
        public String UserID { get; set; }
        public String Password { get; set; }
        public int MaxPoolSize { get; set; }
        public String InitialCatalog { get; set; }
        /// <summary>
        /// Metadata starts as an empty string and IsEnabled as false, so a connection counts as
        /// disabled until something sets it true.
        /// </summary>
        public String Metadata { get; set; } = "";
        public Boolean IsEnabled { get; set; } = false;
    }

    public class ActiveDBConnection
    {
        public String ToConnectDB { get; set; }
        public String ConnectionString { get; set; }
    }
}
