/*
 * Contract for queueCounting records. Create and update each come in a single form and a list
 * form, and reads come as a predicate query for many records or for a single match.
 */
using TormeTo.Models;
using System.Linq.Expressions;
using System;
using System.Collections.Generic;

namespace TormeTo.Services.SingularService
{
    public interface IqueueCountingService
    {
        void CreatequeueCounting(queueCounting model);
        void CreatequeueCountingList(List<queueCounting> model);

        void UpdatequeueCounting(queueCounting model);
        void UpdatequeueCountingList(List<queueCounting> model);

        IEnumerable<queueCounting> GetqueueCountingMany(Expression<Func<queueCounting, bool>> where);
        queueCounting GetqueueCounting(Expression<Func<queueCounting, bool>> where);


    }
}
