using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    /// <summary>
    /// Recovery record of a counter app, looked up by counter serial.
    /// </summary>
    public class FFAppRecovery
    {
        [Key]
        public long ID { get; set; }
        public string Serial { get; set; }
    }
}
