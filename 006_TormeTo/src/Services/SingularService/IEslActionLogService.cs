/*
 * Declares creating and updating ESL action logs with a separate Save, predicate lookups, and a
 * timezone-shifted action log list.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IEslActionLogService
    {
        void Create(ESLActionLog eslActionLog);

        void Update(ESLActionLog eslActionLog);

        void Save();

        List<ESLActionLog> GetActionLogListWhere(Expression<Func<ESLActionLog, bool>> where);

        ESLActionLog GetOne(Expression<Func<ESLActionLog, bool>> where);

        /// <summary>
        /// tmz is an int here, while other signatures take timezone offsets as double.
        /// </summary>
        MethodResponse GetActionLogList(int EslItemTypeInt, string ItemID, int tmz);
    }
}
