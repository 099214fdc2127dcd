using System;
using MongoDB.Bson.Serialization.Attributes;

namespace TormeTo.Models
{
    /// <summary>
    /// A day of the company calendar (MongoDB collection "FFCalendarEvent"): a named event on a date,
    /// a working day or not.
    /// </summary>
    [BsonIgnoreExtraElements]
    public class FFCalendarEvent
    {
        [BsonId]
        public long ID { get; set; }
        public string EventName { get; set; }
        public DateTime Date { get; set; }
        public bool isWorkingDay { get; set; }
    }
}
