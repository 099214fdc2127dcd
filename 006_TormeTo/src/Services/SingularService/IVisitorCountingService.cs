using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Queue counting records read with the branch of their counter, so callers can filter them by
    /// branch and time.
    /// </summary>
    public interface IVisitorCountingService
    {
        List<QueueCountingVMs> GetNewQueueCountingVM(Expression<Func<QueueCountingVMs, bool>> where);
    }
}
