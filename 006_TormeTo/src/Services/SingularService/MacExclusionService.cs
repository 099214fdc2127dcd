/*
 * Gives read access to MacExclusion records. GetMacExclusion returns every record that matches the
 * predicate as a list, even though its name is singular. SaveMacExclusion commits whatever is
 * pending on the injected unit of work.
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
    public class MacExclusionService : IMacExclusionService
    {
        private readonly IMacExclusionRepository MacExclusionRepository;
        private readonly IUnitOfWork unitOfWork;

        public MacExclusionService(IMacExclusionRepository MacExclusionRepository, IUnitOfWork unitOfWork)
        {
            this.MacExclusionRepository = MacExclusionRepository;
            this.unitOfWork = unitOfWork;
        }

        public List<MacExclusion> GetMacExclusion(Expression<Func<MacExclusion, bool>> where)
        {
            return MacExclusionRepository.GetMany(where).ToList();
        }

        /// <summary>
        /// No method in this class stages changes, so anything this commits was placed on the unit
        /// of work elsewhere.
        /// </summary>
        public void SaveMacExclusion()
        {
            unitOfWork.Commit();
        }
    }
}
