using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using TormeTo.Services.SpecificService;
using TormeTo.Models;

namespace TormeTo.Facades
{
    /// <summary>The calendar events kept in MongoDB (database "footfallcounter", collection "FFCalendarEvent").</summary>
    public class CalendarFacade
    {
        public List<FFCalendarEvent> GetEvents(Expression<Func<FFCalendarEvent, bool>> where) => new MongoService().GetListFromMongo("FFCalendarEvent", where);

        public List<FFCalendarEvent> GetEventForYear(int year) => GetEvents(e => e.Date >= new DateTime(year, 1, 1) && e.Date < new DateTime(year + 1, 1, 1));

        public List<FFCalendarEvent> GetFFEventForYear(int year) => GetEventForYear(year);
    }
}
