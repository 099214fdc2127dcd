/*
 * Reads and writes FirmwareStage records. Predicate lookups return one match or a materialized
 * list, and GetAllFirmwareStage returns the repository's full set as it comes. Insert and update
 * stage the change in the repository and then commit it at once through the unit of work.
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
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public class FirmwareStageService : IFirmwareStageService
    {
        private readonly IFirmwareStageRepository FirmwareStageRepository;
        private readonly IUnitOfWork unitOfWork;

        public FirmwareStageService(IFirmwareStageRepository FirmwareStageRepository, IUnitOfWork unitOfWork)
        {
            this.FirmwareStageRepository = FirmwareStageRepository;
            this.unitOfWork = unitOfWork;
        }

        public FirmwareStage GetFirmwareStage(Expression<Func<FirmwareStage, bool>> where)
        {
            return FirmwareStageRepository.Get(where);
        }

        public List<FirmwareStage> GetMultipleFirmwareStage(Expression<Func<FirmwareStage, bool>> where)
        {
            // ToList runs the query here, so the caller holds a fixed snapshot.
            return FirmwareStageRepository.GetMany(where).ToList();
        }

        public IEnumerable<FirmwareStage> GetAllFirmwareStage()
        {
            // Not materialized, so the query runs when the caller enumerates the result.
            return FirmwareStageRepository.GetAll();
        }

        /// <summary>
        /// Committed right away through SaveFirmwareStage, so each insert is its own save.
        /// </summary>
        public void InsertFirmwareStage(FirmwareStage model)
        {
            FirmwareStageRepository.Add(model);
            SaveFirmwareStage();
        }

        public void UpdateFirmwareStage(FirmwareStage model)
        {
            FirmwareStageRepository.Update(model);
            SaveFirmwareStage();
        }

        public void SaveFirmwareStage()
        {
            unitOfWork.Commit();
        }
    }
}
