/*
 * Declares one read that filters FFZoneSankeyDaily rows by predicate but returns
 * FFZoneSankeyViewModel objects.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFZoneSankeyService
    {
        List<FFZoneSankeyViewModel> GetMany(Expression<Func<FFZoneSankeyDaily, bool>> where);
    }
}
