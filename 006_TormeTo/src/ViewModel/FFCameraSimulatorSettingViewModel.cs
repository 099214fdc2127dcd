namespace TormeTo.ViewModel
{
    /// <summary>
    /// The simulator settings of one camera as the online simulator page posts and shows them
    /// (the FFCameraSimulatorSetting values).
    /// </summary>
    public class FFCameraSimulatorSettingViewModel
    {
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
        public string Morph { get; set; }
        public string SecondMorph { get; set; }
        public double RoiX { get; set; }
        public double RoiY { get; set; }
        public double RoiW { get; set; }
        public double RoiH { get; set; }
    }
}
