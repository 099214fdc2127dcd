/*
 * Stores and maintains JetsonHealthCheck records, committing through the unit of work directly
 * after every add, bulk insert, bulk update or bulk delete. GetMany takes no filter and returns
 * whatever the repository's parameterless GetMany yields.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class JetsonHealthCheckService : IJetsonHealthCheckService
    {
        /// <summary>
        /// The field is typed as the concrete JetsonHealthCheckRepository, so the constructor needs
        /// that class rather than an interface.
        /// </summary>
        private readonly JetsonHealthCheckRepository jetsonHealthCheckRepository;
        private readonly IUnitOfWork unitOfWork;

        public IEnumerable<JetsonHealthCheck> GetMany()
        {
            return jetsonHealthCheckRepository.GetMany();
        }

        public JetsonHealthCheckService(JetsonHealthCheckRepository jetsonHealthCheckRepository, IUnitOfWork unitOfWork)
        {
            this.jetsonHealthCheckRepository = jetsonHealthCheckRepository;
            this.unitOfWork = unitOfWork;
        }

        public void CreateBulkJetsonHealthCheck(List<JetsonHealthCheck> jetsonHealthChecks)
        {
            jetsonHealthCheckRepository.BulkInsert(jetsonHealthChecks);
            unitOfWork.Commit();
        }

        public void CreateJetsonHealthCheck(JetsonHealthCheck jetsonHealthCheck)
        {
            jetsonHealthCheckRepository.Add(jetsonHealthCheck);
            unitOfWork.Commit();
        }

        /// <summary>
        /// Takes a whole list and updates it with one bulk call and one commit;
        /// DeleteJetsonHealthCheck below works the same way with a bulk delete.
        /// </summary>
        public void UpdateJetsonHealthCheck(List<JetsonHealthCheck> jetsonHealthChecks)
        {
            jetsonHealthCheckRepository.BulkUpdate(jetsonHealthChecks);
            unitOfWork.Commit();
        }

        public void DeleteJetsonHealthCheck(List<JetsonHealthCheck> jetsonHealthChecks)
        {
            jetsonHealthCheckRepository.BulkDelete(jetsonHealthChecks);
            unitOfWork.Commit();
        }
    }
}
