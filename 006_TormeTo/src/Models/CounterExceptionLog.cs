/*
 * Records an exception reported for a camera serial, with its message, script, time and an IsFixed
 * flag. By EF convention, Id is the key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.Models
{
    public class CounterExceptionLog
    {
        public Guid Id { get; set; }        
        public string CameraSerial { get; set; }
        public string ExceptionMessage { get; set; }        
        public string ExceptionScript { get; set; }        
        public DateTime DateTime { get; set; }
        public bool IsFixed { get; set; }
    }
}
