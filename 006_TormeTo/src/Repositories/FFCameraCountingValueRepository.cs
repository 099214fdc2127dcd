/*
 * Reads counting values for a set of cameras over a range of whole days and merges rows that share
 * a timestamp into one view model with summed in and out totals.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;
using System.Data.Entity;

using System.Linq;

namespace TormeTo.Repositories
{
    public class FFCameraCountingValueRepository : RepositoryBase<FFCameraCountingValue>, IFFCameraCountingValueRepository
    {
        public FFCameraCountingValueRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }

        public List<FFCameraCountingValueViewModel> GetCountingQuarterAllHour(List<long> cameraIds, System.DateTime dateFrom, System.DateTime dateTo)
        {
            // Both ends pass through TruncateTime, so the range covers whole days inclusively:
            // dateFrom 10:30 on day 1 and dateTo 08:00 on day 3 still take every row from day 1
            // through day 3. An empty cameraIds list matches no rows.
            var _data = (from c in dbset
                        where cameraIds.Contains(c.CameraId) &&
                        DbFunctions.TruncateTime(c.ValueDateTime) >= DbFunctions.TruncateTime(dateFrom) &&
                        DbFunctions.TruncateTime(c.ValueDateTime) <= DbFunctions.TruncateTime(dateTo)
                        orderby c.ValueDateTime
                        group c by c.ValueDateTime into g
                        select new FFCameraCountingValueViewModel
                        {
                            // Rows from different cameras with the same ValueDateTime fall into
                            // one group, so cameras with ValueIn 3 and 5 at 10:15 give one item
                            // with ValueIn 8. Counter and Day come from whichever row
                            // FirstOrDefault picks.
                            Counter = g.FirstOrDefault().Counter,
                            ValueDateTime = g.FirstOrDefault().ValueDateTime,
                            ValueIn = g.Sum(x => x.ValueIn),
                            ValueOut = g.Sum(x => x.ValueOut),
                            Day = g.FirstOrDefault().Day
                        }).OrderBy(o => o.ValueDateTime);

            // ToList runs the query against the database here and returns the items ordered by
            // ValueDateTime.
            return _data.ToList();
        }
    }
}
