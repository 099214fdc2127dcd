/*
 * Declares create, read, update and delete members for FFEmailReport records, including filtered
 * and paged reads. It also declares email scheduler creation and listing by company, and a lookup
 * of the FFReport list.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IFFEmailReportService
    {

        IEnumerable<FFEmailReport> GetFFEmailReports();
        IEnumerable<FFEmailReport> GetMany(Expression<Func<FFEmailReport, bool>> where);

        /// <summary>
        /// The caller supplies the ordering, so skip and records select a page from a defined
        /// sequence.
        /// </summary>
        IEnumerable<FFEmailReport> GetManyPaging(Expression<Func<FFEmailReport, bool>> where, Func<IQueryable<FFEmailReport>, IOrderedQueryable<FFEmailReport>> order, int skip, int records);

        FFEmailReport GetFFEmailReport(long id);
        void CreateFFEmailReport(FFEmailReport FFEmailReport);
        void DeleteFFEmailReport(long id);

        /// <summary>
        /// Deletes by email address rather than by id, so it can affect more than one record.
        /// </summary>
        void DeleteFFEmailReportByEmailAdd(string email);

        void UpdateFFEmailReport(FFEmailReport FFEmailReport);

        void SaveFFEmailReport();

        void CreateEmailScheduler(FFEmailReport model);

        List<FFReport> GetFFReports();
        List<FFEmailReport> GetEmailSchedulerList(string companyId);
    }
}
