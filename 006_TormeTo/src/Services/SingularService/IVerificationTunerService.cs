/*
 * Contract for VerificationTuner records, with predicate-based lookups, single and list forms of
 * create and update, and deletion by model.
 */
using TormeTo.Models;
using System.Linq.Expressions;
using System;
using System.Collections.Generic;
using TormeTo.App_Code.FootfallCounterSupportTicketing.App_Code;

namespace TormeTo.Services.SingularService
{
    public interface IVerificationTunerService
    {
        VerificationTuner GetVerificationTuner(Expression<Func<VerificationTuner, bool>> where);
        IEnumerable<VerificationTuner> GetAllVerificationTuners();
        IEnumerable<VerificationTuner> GetVerificationTuners(Expression<Func<VerificationTuner, bool>> where);

        /// <summary>
        /// Takes no filter and is the only member that returns RootObject2 items instead of
        /// VerificationTuner models; RootObject2 comes from the imported App_Code namespace.
        /// </summary>
        List<RootObject2> GetOdooVerificationTuners();
        void CreateVerificationTuner(VerificationTuner model);
        void CreateVerificationTunerList(List<VerificationTuner> model);
        void UpdateVerificationTuner(VerificationTuner model);
        void UpdateVerificationTunerList(List<VerificationTuner> model);
        /// <summary>
        /// Returns a long, unlike CreateVerificationTuner, which returns nothing.
        /// </summary>
        long CreateNewVerificationTuner(VerificationTuner model);
        void DeleteVerificationTuner(VerificationTuner model);
    }
}
