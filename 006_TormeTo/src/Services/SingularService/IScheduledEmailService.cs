/*
 * Declares storage of ScheduledEmail records: filtered and paged reads, single and list writes,
 * and a separate SaveScheduledEmail. DeleteScheduledEmailEF takes the entity itself, while
 * DeleteScheduledEmail takes a long id.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.Models;

namespace TormeTo.Services.SingularService
{
    public interface IScheduledEmailService
    {
        IEnumerable<ScheduledEmail> GetScheduledEmails();
        IEnumerable<ScheduledEmail> GetMany(Expression<Func<ScheduledEmail, bool>> where);
        /// <summary>
        /// order maps an IQueryable to an IOrderedQueryable, so sorting stays a query step. As an
        /// example, skip 20 with records 10 would ask for a third page of ten.
        /// </summary>
        IEnumerable<ScheduledEmail> GetManyPaging(Expression<Func<ScheduledEmail, bool>> where, Func<IQueryable<ScheduledEmail>, IOrderedQueryable<ScheduledEmail>> order, int skip, int records);
        ScheduledEmail GetScheduledEmail(long id);
        void CreateScheduledEmail(ScheduledEmail ScheduledEmail);
        void CreateScheduledEmailBulk(List<ScheduledEmail> ScheduledEmail);
        void DeleteScheduledEmail(long id);
        void DeleteScheduledEmailEF(ScheduledEmail id);
        void DeleteBulkScheduledEmail(List<ScheduledEmail> listtodelete);
        void UpdateScheduledEmail(ScheduledEmail ScheduledEmail);
        void UpdateScheduledEmailBulk(List<ScheduledEmail> ScheduledEmail);
        void UpdateScheduledEmailEF(ScheduledEmail ScheduledEmail);
        void SaveScheduledEmail();
    }
}
