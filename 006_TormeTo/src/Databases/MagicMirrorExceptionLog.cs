/*
 * Records one exception: method name, detail text, error code string and occurrence time, keyed by
 * a Guid.
 */
namespace TormeTo.Databases
{
    using System;
    
    public partial class MagicMirrorExceptionLog
    {
        public System.Guid Id { get; set; }
        public string Method { get; set; }
        public string ExceptionDetails { get; set; }
        public System.DateTime OccuredDateTime { get; set; }
        public string ErrorCode { get; set; }
    }
}
