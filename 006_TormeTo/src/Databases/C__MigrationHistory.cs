/*
 * Row of the C__MigrationHistory set: migration id, context key, model bytes and a version string.
 */
namespace TormeTo.Databases
{
    public partial class C__MigrationHistory
    {
        public string MigrationId { get; set; }
        public string ContextKey { get; set; }
        public byte[] Model { get; set; }
        public string ProductVersion { get; set; }
    }
}
