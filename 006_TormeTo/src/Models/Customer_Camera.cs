using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    /// <summary>
    /// A camera (and its site) that a customer may open.
    /// </summary>
    public class Customer_Camera
    {
        [Key]
        public long ID { get; set; }
        public long CustomerID { get; set; }
        public long CameraID { get; set; }
        public long BranchID { get; set; }
    }
}
