/*
 * Camera attached to one Jetson device: name, integer type, internal and external IP, a deletion
 * flag, and creation and update times.
 */
using TormeTo.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class JetsonCCTV
    {
        [Key]
        public long ID { get; set; }

        public long JetsonID { get; set; }

        public string Name { get; set; }
        /// <summary>
        /// Type is a plain int, not an enum; JetsonQueueCounting keeps its own CCTVType int on each
        /// reading.
        /// </summary>
        public int Type { get; set; }

        public string IP { get; set; }
        public string ExternalIP { get; set; }

        public bool IsDeleted { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime DateUpdated { get; set; }

        #region FK
        [ForeignKey("JetsonID")]
        public virtual Jetson Jetson { get; set; }
        #endregion
    }
}
