/*
 * Declares user page access records, with create, query, enable, disable and delete members. Most
 * of these come in single and bulk forms.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IFFPageAccessService
    {
        void CreatePage(FFPageAccess model);
        void CreatePage(List<FFPageAccess> model);
        void UpdatePage(FFPageAccess model);
        /// <summary>
        /// Returns the pages for a user as a list of integers rather than as records.
        /// </summary>
        List<int> GetPageAccessByUserId(long userId);
        IEnumerable<FFPageAccess> GetMany(Expression<Func<FFPageAccess, bool>> where);

        FFPageAccess getData(Expression<Func<FFPageAccess, bool>> where);
        /// <summary>
        /// Disable and enable each take a whole model, in single and bulk forms. Delete takes a
        /// model too, not an id.
        /// </summary>
        void DisableAccess(FFPageAccess model);
        void BulkDisableAccess(List<FFPageAccess> model);
        void EnableAccess(FFPageAccess model);
        void BulkEnableAccess(List<FFPageAccess> model);
        void BulkDeletePage(List<FFPageAccess> model);
        void DeletePage(FFPageAccess model);
    }
}
