/*
 * Reads incident logs, either every row in the table or the rows for one serial within a time
 * range.
 */
using TormeTo.Models;
using TormeTo.Infrastructure;
using System;
using System.Collections.Generic;
using AutoMapper;
using System.Linq;

namespace TormeTo.Repositories
{
    public class IncidentLogRepository : RepositoryBase<IncidentLog>, IIncidentLogRepository
    {
        public IncidentLogRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }

        public List<IncidentLog> GetAllIncidentLog()
        {
            // Mapping the entity set enumerates it with no filter, so every incident log row is
            // read from the database.
            var incidentLogList = Mapper.Map<List<IncidentLog>>(dbset);

            return incidentLogList;
        }

        public List<IncidentLog> GetRaw(string serial,DateTime start,DateTime end)
        {
            // Serial must match exactly, and both ends of the time range are inclusive.
            return dbset.Where(r => r.Serial == serial && r.DateTime>=start && r.DateTime<=end).ToList();
        }       
    }
}
