/*
 * Declares the contract for JetsonQueueCounting records. Records are created and updated singly or
 * in lists, and read by predicate as one or many.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IJetsonQueueCountingService
    {
        void CreateJetsonQueueCounting(JetsonQueueCounting model);
        void CreateJetsonQueueCountingList(List<JetsonQueueCounting> model);
        void UpdateJetsonQueueCounting(JetsonQueueCounting model);
        void UpdateJetsonQueueCountingList(List<JetsonQueueCounting> model);
        IEnumerable<JetsonQueueCounting> GetMany(Expression<Func<JetsonQueueCounting, Boolean>> where);
        JetsonQueueCounting GetJetsonQueueCounting(Expression<Func<JetsonQueueCounting, Boolean>> where);
    }
}
