/*
 * Declares adding an FFVideoScheduleLogRemark and reading many of them by a long key named y.
 */
using TormeTo.Models;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFVideoScheduleLogRemarkService
    {
        void Add(FFVideoScheduleLogRemark model);
        IEnumerable<FFVideoScheduleLogRemark> GetMany(long y);

    }
}
