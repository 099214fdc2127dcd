/*
 * Declares the contract for JetsonCCTV records. Records are created and updated singly or in
 * lists, and read by predicate as one or many.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IJetsonCCTVService
    {
        void CreateJetsonCCTV(JetsonCCTV model);
        void CreateJetsonCCTVList(List<JetsonCCTV> model);
        void UpdateJetsonCCTV(JetsonCCTV model);
        void UpdateJetsonCCTVList(List<JetsonCCTV> model);
        IEnumerable<JetsonCCTV> GetMany(Expression<Func<JetsonCCTV, Boolean>> where);
        JetsonCCTV GetJetsonCCTV(Expression<Func<JetsonCCTV, Boolean>> where);
    }
}
