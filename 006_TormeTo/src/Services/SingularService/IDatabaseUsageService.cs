/*
 * Declares a single read returning all database usage records.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IDatabaseUsageService
    {
        IEnumerable<DatabaseUsage> GetAllUsages();
    }
}
