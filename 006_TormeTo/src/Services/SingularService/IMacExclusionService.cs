using TormeTo.Models;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Declares one read that returns MacExclusion records matching a predicate expression, as a
    /// list.
    /// </summary>
    public interface IMacExclusionService
    {
        List<MacExclusion> GetMacExclusion(Expression<System.Func<MacExclusion, bool>> where);
    }
}
