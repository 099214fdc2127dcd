/*
 * Reads and writes BandwidthMonitoring records through the injected repository and saves changes
 * through the injected unit of work. Each write method stages its change in the repository and
 * then calls SaveBandwidthMonitoring, so every insert or update is committed at once. Nothing is
 * batched across calls.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Data.OleDb;
using System.Xml.XPath;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System.Web.UI.WebControls;
using log4net;
using log4net.Config;
using log4net.Repository.Hierarchy;
using System.Web.Http;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public class BandwidthMonitoringService : IBandwidthMonitoringService
    {
        private readonly IBandwidthMonitoringRepository BandwidthMonitoringRepository;
        private readonly IUnitOfWork unitOfWork;

        public BandwidthMonitoringService(IBandwidthMonitoringRepository BandwidthMonitoringRepository, IUnitOfWork unitOfWork)
        {
            this.BandwidthMonitoringRepository = BandwidthMonitoringRepository;
            this.unitOfWork = unitOfWork;
        }

        public BandwidthMonitoring GetBandwidthMonitoring(Expression<Func<BandwidthMonitoring, bool>> where)
        {
            return BandwidthMonitoringRepository.Get(where);
        }

        /// <summary>
        /// ToList runs the query immediately, so the caller gets a fixed list rather than a query
        /// that executes later.
        /// </summary>
        public List<BandwidthMonitoring> GetMultipleBandwidthMonitoring(Expression<Func<BandwidthMonitoring, bool>> where)
        {
            return BandwidthMonitoringRepository.GetMany(where).ToList();
        }

        /// <summary>
        /// The model is committed before this returns, so the caller does not need to call
        /// SaveBandwidthMonitoring afterwards.
        /// </summary>
        public void InsertBandwidthDailyUsage(BandwidthMonitoring model)
        {
            BandwidthMonitoringRepository.Add(model);
            SaveBandwidthMonitoring();
        }

        public void UpdateBandwidthDailyUsage(BandwidthMonitoring model)
        {
            // As with insert, the update is committed straight away by the call below.
            BandwidthMonitoringRepository.Update(model);
            SaveBandwidthMonitoring();
        }
        public void SaveBandwidthMonitoring()
        {
            unitOfWork.Commit();
        }
    }
}
