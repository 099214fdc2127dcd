/*
 * Holds a tuner's ID and name; its empty constructor sets nothing.
 */
using System;

namespace TormeTo.ViewModel
{
    public class VerificationTunerViewModel
    {
        public VerificationTunerViewModel()
        {
        }
        public Int64 ID { get; set; }
        public string TunerName { get; set; }
    }
}
