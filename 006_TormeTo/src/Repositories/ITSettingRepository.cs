/*
 * Extends the ITSetting repository with predicate-filtered reads mapped to ITSettingViewModel,
 * plus list-wide update and delete. The bulk operations go through Z.EntityFramework.Extensions on
 * DataContext.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using Z.EntityFramework.Extensions;

namespace TormeTo.Repositories
{
    public interface IITSettingRepository : IRepository<ITSetting>
    {
        List<ITSettingViewModel> GetITSettingList(Expression<Func<ITSetting, bool>> where);
        void BulkUpdate(List<ITSetting> data);
        void BulkDelete(List<ITSetting> data);
    }

    public class ITSettingRepository : RepositoryBase<ITSetting>, IITSettingRepository
    {
        public ITSettingRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }

        public List<ITSettingViewModel> GetITSettingList(Expression<Func<ITSetting, bool>> where)
        {
            // The query executes at ToList, and AutoMapper then needs an
            // ITSetting-to-ITSettingViewModel map configured, or the call throws.
            return AutoMapper.Mapper.Map<List<ITSettingViewModel>>(dbset.Where(where).ToList());
        }

        public void BulkUpdate(List<ITSetting> data)
        {
            DataContext.BulkUpdate(data);
        }

        public void BulkDelete(List<ITSetting> data)
        {
            // Deletes the whole list in one bulk call against the database, without SaveChanges.
            DataContext.BulkDelete(data);
        }

    }
}
