/*
 * One audit row per camera, counting the days with holes in each of four metrics: value in,
 * outside traffic, returning and visit duration.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class MissingDataAuditMatrixViewModel
    {
        public long cameraId { get; set; }
        public string cameraName { get; set; }
        public int valueInHolesDays { get; set; }
        public int outsideTrafficHolesDays { get; set; }
        public int returningHolesDays { get; set; }
        public int visitorDurationHolesDays { get; set; }
    }
}
