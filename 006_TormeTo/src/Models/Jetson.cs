/*
 * Registered device record: serial and name, the company and branch it belongs to, the server,
 * queue server and live occupancy server addresses it uses, internal and external IP and port,
 * version and patch version, three start flags, and deletion, creation and update state.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class Jetson
    {
        [Key]
        public long ID { get; set; }

        public string Serial { get; set; }
        public string Name { get; set; }

        public string CompanyCode { get; set; }

        public string CompanySerial { get; set; }

        /// <summary>
        /// BranchId is a plain Int64 with no foreign key; branch code and name are held beside it
        /// as strings.
        /// </summary>
        public Int64 BranchId { get; set; }

        public string BranchCode { get; set; }

        public string BranchName { get; set; }

        public string Server { get; set; }
        public string QueueServerAddress { get; set; }

        public string LiveOccServerAddress { get; set; }

        public string IP { get; set; }

        public string ExternalIP { get; set; }

        public string ExternalPort { get; set; }

        public string Version { get; set; }

        public string PatchVersion { get; set; }

        public bool DriveThruStart { get; set; }

        public bool SpaceOccupancyStart { get; set; }
        public bool Softether { get; set; }

        public DateTime DateUpdated { get; set; }

        /// <summary>
        /// Deletion is a flag only; no deletion time is kept.
        /// </summary>
        public bool IsDeleted { get; set; }

        public DateTime CreatedDate { get; set; }
    }
}
