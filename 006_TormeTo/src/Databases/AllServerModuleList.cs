/*
 * Plain row type for the AllServerModuleLists set of CentralServerControlEntities: one module
 * record per server, with addresses, port, install flags and two revision counters.
 * LastUpdatedDateTime is nullable, so a row may carry no timestamp.
 */
using System;

namespace TormeTo.Databases
{
    public class AllServerModuleList
    {
        public long Id { get; set; }
        public string ServerGuid { get; set; }
        public string ModuleId { get; set; }
        public string ServerAddress { get; set; }
        public string ActualAddress { get; set; }
        public long PortNumber { get; set; }
        public bool ShouldInstall { get; set; }
        public bool IsInstalled { get; set; }
        public long CurrentRevision { get; set; }
        public long DBRevision { get; set; }
        public Nullable<System.DateTime> LastUpdatedDateTime { get; set; }
    }



}
