/*
 * Stores one status message for a device identified by Code and Name, with its external address
 * and port, an int error type, a long Timestamp and the company code, all as plain mapped
 * properties.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFDVRHC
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

        public string CompanyCode { get; set; }
    }
}
