/*
 * Manages metric threshold configuration records, each identified by a metric code, a retrieval
 * level and the ID of the item at that level. Lookups either take a free predicate or match on all
 * three of those fields, and GetValue returns just the threshold number. Every write is passed to
 * the repository and committed straight away through the shared unit of work.
 */
using TormeTo.Models.ConfigurationModel;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using TormeTo.Infrastructure;
using TormeTo.Enums;

namespace TormeTo.Services.SingularService
{
    public class MetricThresholdConfigurationService : IMetricThresholdConfigurationService
    {
        private readonly IMetricThresholdConfigurationRepository MetricThresholdConfigurationRepository;
        private readonly IUnitOfWork unitOfWork;

        public MetricThresholdConfigurationService(IMetricThresholdConfigurationRepository MetricThresholdConfigurationRepository, IUnitOfWork unitOfWork)
        {
            this.MetricThresholdConfigurationRepository = MetricThresholdConfigurationRepository;
            this.unitOfWork = unitOfWork;
        }
        /// <summary>
        /// ToList runs the query here, so the caller receives a list that is already filled.
        /// </summary>
        public List<MetricThresholdConfiguration> GetMany(System.Linq.Expressions.Expression<System.Func<MetricThresholdConfiguration, bool>> where)
        {
            return MetricThresholdConfigurationRepository.GetMany(where).ToList();
        }
        public MetricThresholdConfiguration Get(Expression<System.Func<MetricThresholdConfiguration, bool>> where)
        {
            return MetricThresholdConfigurationRepository.Get(where);
        }
        /// <summary>
        /// Matches only when all three fields agree; for example, the same metric code with the
        /// same level but a different typeId does not match.
        /// </summary>
        public MetricThresholdConfiguration Get(MetricCode metricCode, DataRetrievalLevel type, long typeId)
        {
            return MetricThresholdConfigurationRepository.Get(x => x.MetricCode == metricCode && x.Type == type && x.TypeID == typeId);
        }
        /// <summary>
        /// The null-conditional read returns null when no configuration exists, so callers can tell
        /// "not configured" from a stored value.
        /// </summary>
        public int? GetValue(MetricCode metricCode, DataRetrievalLevel type, long typeId)
        {
            return MetricThresholdConfigurationRepository.Get(x => x.MetricCode == metricCode && x.Type == type && x.TypeID == typeId)?.ThresholdValue;
        }
        /// <summary>
        /// The ID is read after the commit, so any key assigned by the save is what gets returned.
        /// </summary>
        public long CreateMetricThresholdConfiguration(MetricThresholdConfiguration MetricThresholdConfiguration)
        {
            MetricThresholdConfigurationRepository.Add(MetricThresholdConfiguration);
            SaveMetricThresholdConfiguration();
            return MetricThresholdConfiguration.ID;
        }
        /// <summary>
        /// The whole collection is inserted in one bulk call and saved with a single commit.
        /// </summary>
        public void CreateMetricThresholdConfigurationBulk(IEnumerable<MetricThresholdConfiguration> MetricThresholdConfiguration)
        {
            MetricThresholdConfigurationRepository.BulkInsert(MetricThresholdConfiguration);
            SaveMetricThresholdConfiguration();
        }
        public void UpdateMetricThresholdConfiguration(MetricThresholdConfiguration MetricThresholdConfiguration)
        {
            MetricThresholdConfigurationRepository.Update(MetricThresholdConfiguration);
            SaveMetricThresholdConfiguration();
        }
        /// <summary>
        /// The record is loaded by ID first, because the repository's Delete takes the entity
        /// rather than the key.
        /// </summary>
        public void DeleteMetricThresholdConfiguration(long Id)
        {
            var MetricThresholdConfiguration = MetricThresholdConfigurationRepository.GetById(Id);
            MetricThresholdConfigurationRepository.Delete(MetricThresholdConfiguration);
            SaveMetricThresholdConfiguration();
        }
        /// <summary>
        /// Matches of the predicate are collected first and then removed in one bulk delete,
        /// followed by one commit.
        /// </summary>
        public void BulkDeleteMetricThresholdConfiguration(Expression<Func<MetricThresholdConfiguration, bool>> where)
        {
            IEnumerable<MetricThresholdConfiguration> MetricThresholdConfiguration = MetricThresholdConfigurationRepository.GetMany(where);
            MetricThresholdConfigurationRepository.BulkDelete(MetricThresholdConfiguration);
            SaveMetricThresholdConfiguration();
        }
        /// <summary>
        /// Used by every write method in this class, so a change here affects all of them.
        /// </summary>
        private void SaveMetricThresholdConfiguration()
        {
            unitOfWork.Commit();
        }
    }
}
