/*
 * Declares queue timing averages. Each is taken over a set of long IDs between a start and end
 * date at a given DataRetrievalLevel, and each returns a double.
 */
using TormeTo.Enums;
using System;
using System.Collections.Generic;

namespace TormeTo.Services.DataService
{
    public interface IQueueAggregatedDataService
    {
        #region Queue

        /// <summary>
        /// All three averages share the same parameter order (level, IDs, start, end), so a caller
        /// can build one argument set and use it for any of them.
        /// </summary>
        double GetAvgOrderingTimeData(DataRetrievalLevel level, IEnumerable<long> IDS, DateTime startDate, DateTime endDate);

        double GetAvgQueueTime(DataRetrievalLevel level, IEnumerable<long> IDS, DateTime startDate, DateTime endDate);

        double GetAvgPickupTime(DataRetrievalLevel level, IEnumerable<long> IDS, DateTime startDate, DateTime endDate);

        #endregion
    }
}
