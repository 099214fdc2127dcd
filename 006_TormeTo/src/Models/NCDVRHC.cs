/*
 * Keyed record whose Code, Name, ExternalIP and ExternalPort are all strings, plus a Message, an
 * int ErrorType and a long Timestamp.
 */
namespace TormeTo.Models
{
    using System.ComponentModel.DataAnnotations;

    public class NCDVRHC
    {
        [Key]
        public long ID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string ExternalIP { get; set; }
        public string ExternalPort { get; set; }
        public string Message { get; set; }
        public int ErrorType { get; set; }
        public long Timestamp { get; set; }
    }
}
