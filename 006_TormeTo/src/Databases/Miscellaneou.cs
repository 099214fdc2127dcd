/*
 * Stores one string key and string value pair under a long Id.
 */
namespace TormeTo.Databases
{
    public partial class Miscellaneou
    {
        public long Id { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
