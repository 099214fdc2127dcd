/*
 * Declares reads and writes for MetricThresholdConfiguration: predicate reads, a lookup by metric
 * code, retrieval level and long type id, a value-only read, single and bulk create, update, and
 * delete by id or predicate.
 */
using TormeTo.Enums;
using TormeTo.Models.ConfigurationModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IMetricThresholdConfigurationService
    {
        List<MetricThresholdConfiguration> GetMany(Expression<Func<MetricThresholdConfiguration, bool>> where);

        MetricThresholdConfiguration Get(Expression<Func<MetricThresholdConfiguration, bool>> where);

        /// <summary>
        /// Keys a lookup on three parts together: a MetricCode, a DataRetrievalLevel and a long
        /// typeId.
        /// </summary>
        MetricThresholdConfiguration Get(MetricCode metricCode, DataRetrievalLevel type, long typeId);

        /// <summary>
        /// Returns int?, so callers must handle null as well as a number.
        /// </summary>
        int? GetValue(MetricCode metricCode, DataRetrievalLevel type, long typeId);

        /// <summary>
        /// The single create returns a long, while the bulk create takes a sequence and returns
        /// nothing.
        /// </summary>
        long CreateMetricThresholdConfiguration(MetricThresholdConfiguration MetricThresholdConfiguration);

        void CreateMetricThresholdConfigurationBulk(IEnumerable<MetricThresholdConfiguration> MetricThresholdConfiguration);

        void UpdateMetricThresholdConfiguration(MetricThresholdConfiguration MetricThresholdConfiguration);

        void DeleteMetricThresholdConfiguration(long Id);
        /// <summary>
        /// Deletes by predicate rather than id, so one call can remove every matching row.
        /// </summary>
        void BulkDeleteMetricThresholdConfiguration(Expression<Func<MetricThresholdConfiguration, bool>> where);
    }
}
