/*
 * A plain settings holder for one named module, with no validation, so unset properties keep their
 * defaults: null, false or 0.
 */
namespace FootfallCounter_ServerDatabaseBackup
{
    public class ModuleConfig
    {
        public string ModuleName { get; set; }
        public bool IsEnabled { get; set; }
        public long StartInterval { get; set; }
        public long RepeatInterval { get; set; }
        public string Value { get; set; }
    }
}
