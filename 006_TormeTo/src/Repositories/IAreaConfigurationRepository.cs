/*
 * Declares the data-access contract for AreaConfigurationSetting entities, adding predicate-based
 * lookups to the generic repository.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Linq.Expressions;

    public interface IAreaConfigurationRepository : IRepository<AreaConfigurationSetting>
    {
        /// <summary>
        /// Takes the filter as an expression tree, which a LINQ provider can translate, and returns
        /// one setting rather than a sequence.
        /// </summary>
        AreaConfigurationSetting Get(Expression<Func<AreaConfigurationSetting, bool>> where); //FF-267 //v2.2.0 FF-449
        IEnumerable<AreaConfigurationSetting> GetMany(Expression<Func<AreaConfigurationSetting, bool>> where); //v2.2.0 FF-449
        /// <summary>
        /// Selects by predicate, not by key, with the same signature as Get.
        /// </summary>
        AreaConfigurationSetting GetById(Expression<Func<AreaConfigurationSetting, bool>> where);
    }
}
