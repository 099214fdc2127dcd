/*
 * Holds one smart bin tag reading: a tag ID, a dbm signal value, voltage, time, a tof value and a
 * status code.
 */
using System;

namespace TormeTo.ViewModel
{
    public class SmartbinDataViewModel
    {
        public string tagID { get; set; }
        public float dbm { get; set; }
        public float tagVoltage { get; set; }
        public DateTime tagDateTime { get; set; }
        public float tofData { get; set; }
        public int status { get; set; }
    }
}
