/*
 * Contract for storing and querying VerificationReport records. Lookups take expression predicates
 * over the model, creation and update take whole models, and deletion takes only an id.
 */
using TormeTo.Models;
using System.Linq.Expressions;
using System;
using System.Collections.Generic;

namespace TormeTo.Services.SingularService
{
    public interface IVerificationReportService
    {
        VerificationReport GetVerificationReport(Expression<Func<VerificationReport, bool>> where);
        IEnumerable<VerificationReport> GetVerificationReports(Expression<Func<VerificationReport, bool>> where);
        void CreateVerificationReport(VerificationReport model);
        void UpdateVerificationReport(VerificationReport model);
        /// <summary>
        /// Takes a long id, while DeleteVerificationReport takes an int id.
        /// </summary>
        List<VerificationReport> GetVerificationReportData(long id);
        void DeleteVerificationReport(int id);
        IEnumerable<VerificationReport> GetAllVerificationReports();
    }
}
