/*
 * Carries line positions, ignore margins, an invert flag, size and sensitivity values, and RoiX,
 * RoiY, RoiW and RoiH as four doubles for a verification video. Nothing here checks ranges or how
 * the values relate to each other.
 */
using TormeTo.Models;
using System;
using System.Web.Mvc;

namespace TormeTo.ViewModel
{
    public class FFVerificationVideoConfigViewModel
    {
        public int LineIn { get; set; }
        public int LineOut { get;  set; }
        public int TopLine1Y { get;  set; }
        public int BottomLine1Y { get;  set; }
        public int IgnoreLeft { get;  set; }
        public int IgnoreRight { get;  set; }
        public Boolean InvertIn { get;  set; }
        public Int32 Radius { get;  set; }
        public Int32 MinSize { get;  set; }
        public Int32 ShoulderWidth { get;  set; }
        public Int32 Sensitivity { get;  set; }
        public double RoiX { get; set; }
        public double RoiY { get; set; }
        public double RoiW { get; set; }
        public double RoiH { get; set; }
    }
}
