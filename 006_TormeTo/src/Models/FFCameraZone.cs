/*
 * Zone on a floor layout, with a name, a type string, a centre point X, Y and a Radius. It is tied
 * to a floor only through the plain FloorId value, with no navigation property.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    public class FFCameraZone
    {
        [Key]
        public long ID { get; set; }
        public string ZoneName { get; set; }
        public string ZoneType { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Radius { get; set; }

        // mall enhancement 2016-07-30
        public long FloorId { get; set; }

        public string ManualZoneID { get; set; }
    }
}
