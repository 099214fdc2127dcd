/*
 * Declares create, read, update, delete, filtered and paged reads for FFRecentView records, with a
 * separate save member.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IFFRecentViewService
    {

        IEnumerable<FFRecentView> GetFFRecentViews();
        IEnumerable<FFRecentView> GetMany(Expression<Func<FFRecentView, bool>> where);

        /// <summary>
        /// The caller passes the ordering function, and skip and records then take a page from the
        /// ordered query.
        /// </summary>
        IEnumerable<FFRecentView> GetManyPaging(Expression<Func<FFRecentView, bool>> where, Func<IQueryable<FFRecentView>, IOrderedQueryable<FFRecentView>> order, int skip, int records);

        FFRecentView GetFFRecentView(long id);
        void CreateFFRecentView(FFRecentView FFRecentView);
        void DeleteFFRecentView(long id);

        void UpdateFFRecentView(FFRecentView FFRecentView);

        void SaveFFRecentView();
    }
}
