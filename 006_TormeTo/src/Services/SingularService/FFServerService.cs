/*
 * Manages FFServer records. Servers can be looked up by owning or reseller company code or by any
 * predicate, or listed as view models through the repository's GetServerList. Servers can also be
 * created, updated singly or in bulk, and deleted. Every write commits immediately through
 * SaveFFServer. Methods that return List call ToList on the results, while GetAllFFServers and
 * GetFFServersByIEnum return the repository's enumerables as they come.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class FFServerService : IFFServerService
    {
        private readonly IFFServerRepository FFServerRepository;
        private readonly IUnitOfWork unitOfWork;
        private readonly IFFServerService ffServerService;


        public FFServerService(IFFServerRepository FFServerRepository, IUnitOfWork unitOfWork)
        {
            this.FFServerRepository = FFServerRepository;
            this.unitOfWork = unitOfWork;
        }

        public List<FFServer> GetAllServers()
        {
            return FFServerRepository.GetAll().ToList();
        }

        public List<FFServer> GetAllResellerServers(string companyCode)
        {
            // Exact match on the reseller company code, as GetFFServerList does for the owning code.
            return FFServerRepository.GetMany(w => w.ResellerCompanyCode == companyCode).ToList();

        }

        public List<FFServer> GetFFServerList(string companyCode)
        {
            // Exact match on the owning company code.
            return FFServerRepository.GetMany(w => w.CompanyCode == companyCode).ToList();

        }

        public FFServer GetFFServer(Expression<Func<FFServer, bool>> where)
        {
            return FFServerRepository.Get(where);
        }

        public List<FFServer> GetFFServers(Expression<Func<FFServer, bool>> where)
        {
            return FFServerRepository.GetMany(where).ToList();
        }
        public List<FFServerViewModel> GetServerList()
        {
            return FFServerRepository.GetServerList();
        }



        public void CreateFFServer(FFServer model)
        {
            FFServerRepository.Add(model);
            SaveFFServer();
        }

        public void UpdateFFServer(FFServer model)
        {
            FFServerRepository.Update(model);
            SaveFFServer();
        }

        /// <summary>
        /// The whole list goes to the repository's BulkUpdate, and one commit covers all of the
        /// updates.
        /// </summary>
        public void UpdateFFServer(List<FFServer> model)
        {
            FFServerRepository.BulkUpdate(model);
            SaveFFServer();
        }

        /// <summary>
        /// This overload takes an int id and DeleteFFServerById takes a long; both load the entity,
        /// delete it and commit.
        /// </summary>
        public void DeleteFFServer(int id)
        {
            var model = FFServerRepository.GetById(id);
            FFServerRepository.Delete(model);
            SaveFFServer();
        }

        public void DeleteFFServerById(long id)
        {
            var model = FFServerRepository.GetById(id);
            FFServerRepository.Delete(model);
            SaveFFServer();
        }

        public IEnumerable<FFServer> GetAllFFServers()
        {
            return FFServerRepository.GetAll();
        }

        public IEnumerable<FFServer> GetFFServersByIEnum(Expression<Func<FFServer, bool>> where)
        {
            return FFServerRepository.GetMany(where);
        }

        /// <summary>
        /// Returns null when there are no servers. Otherwise it returns whichever server the
        /// repository enumerates first, because no ordering is applied.
        /// </summary>
        public FFServer GetFirstFFServer()
        {
            return GetAllFFServers().FirstOrDefault();
        }

        /// <summary>
        /// Commits every change pending on the unit of work.
        /// </summary>
        public void SaveFFServer()
        {
            unitOfWork.Commit();
        }
    }
}
