/*
 * Holds a 64-bit ID together with a control string and a value string.
 */
using System;

namespace TormeTo.ViewModel
{
    public class UpdateControlViewModel
    {
        public Int64 ID { get; set; }
        public string Control { get; set; }
        public string Value { get; set; }
    }
}
