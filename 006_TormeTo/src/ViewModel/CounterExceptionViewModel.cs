/*
 * Records one counter exception with its serial, message, time and the counter script text.
 */
using System;

namespace TormeTo.ViewModel
{
    public class CounterExceptionViewModel
    {
        public string Serial { get; set; }
        public string ExceptionMessage { get; set; }
        public DateTime DateTime { get; set; }
        public string CounterScript { get; set; }
    }
}
