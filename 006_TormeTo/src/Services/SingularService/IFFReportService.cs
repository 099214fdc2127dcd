/*
 * Declares create, read, update, delete, filtered and paged reads for FFReport records, with a
 * separate save member.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IFFReportService
    {

        IEnumerable<FFReport> GetFFReports();
        IEnumerable<FFReport> GetMany(Expression<Func<FFReport, bool>> where);

        /// <summary>
        /// The caller supplies the ordering, so skip and records select a page from a defined
        /// sequence.
        /// </summary>
        IEnumerable<FFReport> GetManyPaging(Expression<Func<FFReport, bool>> where, Func<IQueryable<FFReport>, IOrderedQueryable<FFReport>> order, int skip, int records);

        FFReport GetFFReport(long id);
        void CreateFFReport(FFReport FFReport);
        void DeleteFFReport(long id);

        void UpdateFFReport(FFReport FFReport);

        void SaveFFReport();
    }
}
