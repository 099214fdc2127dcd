/*
 * Pairs a parameter update's status with its time, held both as a string and as a DateTime
 * starting at Utility.DefaultDateTime().
 */
using TormeTo.Helper;
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class CounterParamUpdateStatus
    {
        public string ParamUpdatedDateTimeString { get; set; }
        public string Status { get; set; }
        public DateTime ParamUpdatedDateTime { get; set; } = Utility.DefaultDateTime();
    }
}
