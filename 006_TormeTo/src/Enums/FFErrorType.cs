/*
 * Closed set of error kinds, each a numeric code from 1 to 11 with a short message. The private
 * constructor allows no instances beyond the eleven static fields.
 */
using System;

namespace TormeTo.Enums
{
    public sealed class FFErrorType
    {
        public readonly int Code;
        public readonly string Message;

        private FFErrorType(int code, String msg)
        {
            Code = code;
            Message = msg;
        }

        /// <summary>
        /// Same values as the public readonly fields; the getters exist alongside them, and either
        /// form can be used.
        /// </summary>
        public string GetMessage()
        {
            return Message;
        }

        public int GetCode()
        {
            return Code;
        }

        /// <summary>
        /// The OfflineSince message ends with a space, so any text concatenated after it stays
        /// separated.
        /// </summary>
        static public readonly FFErrorType
            ErrorConnecting = new FFErrorType(1, "Connection fail"),
            DateTime1970 = new FFErrorType(2, "NTP not sync"),
            DateTimeOver20 = new FFErrorType(3, "No latest data collected"),
            CountEqualZero = new FFErrorType(4, "Under counting"),
            TotalLessThan = new FFErrorType(5, "Unable to grab data on time"),
            OfflineSince = new FFErrorType(6, "Offline since "),
            TimeServer = new FFErrorType(7, "Cannot sync with time server"),
            Footfall = new FFErrorType(8, "Cannot get footfall data"),
            Wifi = new FFErrorType(9, "Cannot get wifi data"),
            Remote = new FFErrorType(10, "Cannot establish remote session"),
            Video = new FFErrorType(11, "Cannot upload video");
    }
}
