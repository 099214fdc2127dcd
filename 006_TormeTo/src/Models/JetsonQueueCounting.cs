/*
 * One queue reading from a JetsonCCTV camera: queue and serve times as floats, a car plate string
 * and the camera type.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class JetsonQueueCounting
    {
        [Key]
        public long ID { get; set; }
        public long CCTVID { get; set; }
        /// <summary>
        /// Timestamp is an int here, while the other models in this set store timestamps as long.
        /// </summary>
        public int Timestamp { get; set; }
        public int CCTVType { get; set; }
        public float QueueTime { get; set; }
        public float ServeTime { get; set; }
        public string Carplate { get; set; }

        #region FK
        [ForeignKey("CCTVID")]
        public virtual JetsonCCTV CCTV { get; set; }
        #endregion
    }
}
