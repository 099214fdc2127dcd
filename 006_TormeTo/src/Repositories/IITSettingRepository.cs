/*
 * Declares the ITSetting repository contract, adding a predicate query that returns view models,
 * plus bulk update and delete.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
   public interface IITSettingRepository : IRepository<ITSetting>
    {
        /// <summary>
        /// The filter runs against ITSetting entities, but the results come back as
        /// ITSettingViewModel.
        /// </summary>
        List<ITSettingViewModel> GetITSettingList(Expression<Func<ITSetting, bool>> where);

        void BulkUpdate(List<ITSetting> data);

        void BulkDelete(List<ITSetting> data);
    }
}
