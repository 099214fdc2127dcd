/*
 * Declares predicate lookups plus create, update and delete for AreaConfigurationSetting records.
 * Each change has a single and a bulk List form, and Commit and BulkCommit are declared
 * separately.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IAreaConfigurationService
    {
        #region AreaConfigurationSetting

        AreaConfigurationSetting Get(Expression<Func<AreaConfigurationSetting, bool>> where);

        IEnumerable<AreaConfigurationSetting> GetMany(Expression<Func<AreaConfigurationSetting, bool>> where);

        void CreateAreaConfig(AreaConfigurationSetting areaConfig);
        void BulkCreateAreaConfig(List<AreaConfigurationSetting> areaConfig);

        void UpdateAreaConfig(AreaConfigurationSetting areaConfig);
        void BulkUpdateAreaConfig(List<AreaConfigurationSetting> areaConfig);

        void DeleteAreaConfig(AreaConfigurationSetting areaConfig);
        void BulkDeleteAreaConfig(List<AreaConfigurationSetting> areaConfig);

        /// <summary>
        /// Commit and BulkCommit are declared apart from the change methods, so saving is a call
        /// separate from making a change.
        /// </summary>
        void Commit();
        void BulkCommit();

        #endregion
    }
}
