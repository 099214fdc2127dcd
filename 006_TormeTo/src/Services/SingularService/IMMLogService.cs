/*
 * Declares a single filtered read of MMLog entries by branch, int company and a DateTime start and
 * end.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IMMLogService
    {
        IEnumerable<MMLog> GetMMLogsByFilter(string branch, int company, DateTime start, DateTime end);
    }
}
