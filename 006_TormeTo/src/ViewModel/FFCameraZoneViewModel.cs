using System.Linq;
using System.Web;

namespace TormeTo.ViewModel
{
    public class FFCameraZoneViewModel
    {
        public long ID { get; set; }
        public string ZoneName { get; set; }
        public string ZoneType { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        /// <summary>
        /// X, Y and Radius describe a circular zone drawn on the floor plan.
        /// </summary>
        public double Radius { get; set; }
        public long FloorId { get; set; }
        public string ManualZoneID { get; set; }  //extra bind not from database //is only render a zone name 
    }
}
