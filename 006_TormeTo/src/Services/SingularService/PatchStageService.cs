/*
 * Reads and writes PatchStage records. It offers single and list lookups by predicate and a full
 * listing that is not materialized. Insert and update stage the change in the repository and
 * commit it immediately through the unit of work.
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
    public class PatchStageService : IPatchStageService
    {
        private readonly IPatchStageRepository PatchStageRepository;
        private readonly IUnitOfWork unitOfWork;

        public PatchStageService(IPatchStageRepository PatchStageRepository, IUnitOfWork unitOfWork)
        {
            this.PatchStageRepository = PatchStageRepository;
            this.unitOfWork = unitOfWork;
        }

        public PatchStage GetPatchStage(Expression<Func<PatchStage, bool>> where)
        {
            return PatchStageRepository.Get(where);
        }

        public List<PatchStage> GetMultiplePatchStage(Expression<Func<PatchStage, bool>> where)
        {
            // ToList runs the query now, so the caller gets a fixed list rather than a deferred
            // query.
            return PatchStageRepository.GetMany(where).ToList();
        }

        public IEnumerable<PatchStage> GetAllPatchStage()
        {
            // Returned as it comes, so the query runs when the caller enumerates it.
            return PatchStageRepository.GetAll();
        }

        public void InsertPatchStage(PatchStage model)
        {
            PatchStageRepository.Add(model);
            SavePatchStage();
        }

        public void UpdatePatchStage(PatchStage model)
        {
            PatchStageRepository.Update(model);
            SavePatchStage();
        }

        /// <summary>
        /// Both write methods end here, so every insert or update is persisted by its own Commit
        /// call.
        /// </summary>
        public void SavePatchStage()
        {
            unitOfWork.Commit();
        }
    }
}
