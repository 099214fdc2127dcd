/*
 * Holds one chat message in public fields rather than properties. Json.NET serializes public
 * fields, but MVC's default model binder fills only properties.
 */
using System.Collections.Generic;
using System.Web.Mvc;

namespace TormeTo.ViewModel
{
    public class FFChatMessageViewModel
    {
        public long MessageId;
        public string Message;
        public long Timestamp;
        public string CounterSerialNumber;
        public string UserId;
        public string Name;
        public string ToUserId;
        public List<long> TimeSpent;
    }
}
