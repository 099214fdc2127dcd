using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.Infrastructure;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Queue counting records joined to their counter's branch; the filter runs in the database.
    /// </summary>
    public class VisitorCountingService : IVisitorCountingService
    {
        private readonly IDatabaseFactory databaseFactory;

        public VisitorCountingService(IDatabaseFactory databaseFactory)
        {
            this.databaseFactory = databaseFactory;
        }

        public List<QueueCountingVMs> GetNewQueueCountingVM(Expression<Func<QueueCountingVMs, bool>> where)
        {
            var db = databaseFactory.Get();
            return (from q in db.queueCounting
                    join c in db.ffCamera on q.cameraID equals c.ID
                    select new QueueCountingVMs
                    {
                        CameraID = q.cameraID,
                        BranchId = c.BranchId,
                        DateTime = q.DateTime,
                        QueueDuration = q.queueTime,
                        ServeDuration = q.serveTime
                    }).Where(where).ToList();
        }
    }
}
