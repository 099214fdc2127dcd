/*
 * Holds the settings for one camera. They include in and out line positions, left and right ignore
 * margins, sensitivity and size options, morphology option strings, a recording flag and a region
 * of interest. The row is keyed by the camera id itself.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFCameraSimulatorSetting
    {
        /// <summary>
        /// CameraId is both the primary key and the foreign key to FFCamera. Each camera can
        /// therefore have at most one settings row.
        /// </summary>
        [Key]
        public long CameraId { get; set; }
        
        [ForeignKey("CameraId")]
        public virtual FFCamera Camera { get; set; }

        public bool InvertIn { get; set; }
        public int LineIn { get; set; }
        public int LineOut { get; set; }
        public int TopLine1Y { get; set; }
        public int BottomLine1Y { get; set; }
        public int IgnoreLeft { get; set; }
        public int IgnoreRight { get; set; }
        public int Sensitivity { get; set; }
        public int ShoulderWidth { get; set; }
        public int Radius { get; set; }
        public int MinSize { get; set; }
        public bool Watershed { get; set; }
        public bool ConvexHull { get; set; }
        public String Morph { get; set; }
        public String SecondMorph { get; set; }
        public String WhiteOptions { get; set; }
        public bool Recording { get; set; }
        /// <summary>
        /// The region of interest is stored as four doubles, while the line and margin values above
        /// are ints.
        /// </summary>
        public double RoiX { get; set; }
        public double RoiY { get; set; }
        public double RoiW { get; set; }
        public double RoiH { get; set; }
        public String InLine { get; set; }
        public String OutLine { get; set; }
    }
}
