using System;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// A day as the report layer stamps it (Date of its daily values): the milliseconds from
    /// 1970-01-01, divided by 10000.
    /// </summary>
    public class DateStamp
    {
        private readonly long stamp;

        public DateStamp(long stamp)
        {
            this.stamp = stamp;
        }

        public DateTime getDate()
        {
            return new DateTime(1970, 1, 1).AddMilliseconds(stamp * 10000d);
        }
    }
}
