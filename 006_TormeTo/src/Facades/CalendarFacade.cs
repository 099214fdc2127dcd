using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq.Expressions;
using MongoDB.Driver;
using TormeTo.Models;

namespace TormeTo.Facades
{
    /// <summary>The calendar events kept in MongoDB (database "footfallcounter", collection "FFCalendarEvent").</summary>
    public class CalendarFacade
    {
        private readonly IMongoCollection<FFCalendarEvent> events = (ConfigurationManager.AppSettings["MongoConnection"] != null
            ? new MongoClient(ConfigurationManager.AppSettings["MongoConnection"]) : new MongoClient()).GetDatabase("footfallcounter").GetCollection<FFCalendarEvent>("FFCalendarEvent");

        public List<FFCalendarEvent> GetEvents(Expression<Func<FFCalendarEvent, bool>> where) => events.Find(where).ToList();

        public List<FFCalendarEvent> GetEventForYear(int year) => GetEvents(e => e.Date >= new DateTime(year, 1, 1) && e.Date < new DateTime(year + 1, 1, 1));

        public List<FFCalendarEvent> GetFFEventForYear(int year) => GetEventForYear(year);
    }
}
