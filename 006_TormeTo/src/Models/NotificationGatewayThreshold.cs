/*
 * One threshold per camera: cameraid is both key and foreign key to FFCamera, so a camera has at
 * most one row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class NotificationGatewayThreshold
    {
        [Key]
        public long cameraid { get; set; }
        [ForeignKey("cameraid")]
        public virtual FFCamera FFCamera { get; set; }
        public int telegram_threshold { get; set; }
    }
}
