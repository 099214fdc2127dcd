/*
 * Wraps the AreaConfigurationSetting repository for reads and for single and bulk writes. None of
 * the write methods commits by itself, so a caller has to follow them with Commit or BulkCommit,
 * which hand off to the shared unit of work.
 */
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.Infrastructure;

namespace TormeTo.Services.SingularService
{
    public class AreaConfigurationService : IAreaConfigurationService
    {
        private readonly IAreaConfigurationRepository repository;
        private readonly IUnitOfWork unitOfWork;

        public AreaConfigurationService(IAreaConfigurationRepository repository, IUnitOfWork unitOfWork)
        {
            this.repository = repository;
            this.unitOfWork = unitOfWork;
        }

        public void BulkCreateAreaConfig(List<AreaConfigurationSetting> areaConfig)
        {
            // Only stages the insert; nothing is saved until Commit or BulkCommit is called.
            repository.BulkInsert(areaConfig);
        }

        public void BulkUpdateAreaConfig(List<AreaConfigurationSetting> areaConfig)
        {
            repository.BulkUpdate(areaConfig);
        }

        /// <summary>
        /// These one-line writes only stage changes and rely on a later commit.
        /// </summary>
        public void CreateAreaConfig(AreaConfigurationSetting areaConfig) => repository.Add(areaConfig);
        public void UpdateAreaConfig(AreaConfigurationSetting areaConfig) => repository.Update(areaConfig);
        public void DeleteAreaConfig(AreaConfigurationSetting areaConfig) => repository.Delete(areaConfig);
        public void BulkDeleteAreaConfig(List<AreaConfigurationSetting> areaConfig) => repository.BulkDelete(areaConfig);

        public AreaConfigurationSetting Get(Expression<Func<AreaConfigurationSetting, bool>> where)
        {
            AreaConfigurationSetting query = repository.Get(where);
            return query;
        }

        public IEnumerable<AreaConfigurationSetting> GetMany(Expression<Func<AreaConfigurationSetting, bool>> where)
        {
            // Collected at once with ToList, so the query runs here and not when the caller
            // enumerates.
            List<AreaConfigurationSetting> query = repository.GetMany(where).ToList();
            return query;
        }

        public void Commit()
        {
            // The choice between Commit and BulkCommit is left to the caller.
            unitOfWork.Commit();
        }

        public void BulkCommit()
        {
            unitOfWork.BulkCommit();
        }
    }


}
