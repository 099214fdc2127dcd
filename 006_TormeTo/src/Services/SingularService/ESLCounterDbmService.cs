/*
 * Exposes reads and writes of ESL counter records through the repository and unit of work. Every
 * write, whether it handles one record or a list, ends in BulkCommit on the unit of work, because
 * the shared save helper calls BulkCommit as well. Each operation saves as soon as its repository
 * call returns.
 */
using System;
using System.Collections.Generic;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using System.Web.Http;
using System.Web.Mvc;

namespace TormeTo.Services.SingularService
{
    public class ESLCounterDbmService : IESLCounterDbmService
    {
        private readonly IESLCounterDbmRepository ESLCounterDbmRepository;
        private readonly IUnitOfWork unitOfWork;

        public static string CentralServerActionController = "http://localhost:11111/Api/Action/";

        public ESLCounterDbmService(IESLCounterDbmRepository ESLCounterDbmRepository, IUnitOfWork unitOfWork)
        {
            this.ESLCounterDbmRepository = ESLCounterDbmRepository;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Looks up by predicate, while the overload below looks up by primary key.
        /// </summary>
        public ESLCounterDbm GetESLCounterDbm(System.Linq.Expressions.Expression<Func<ESLCounterDbm, bool>> where)
        {
            return ESLCounterDbmRepository.Get(where);

        }

        public ESLCounterDbm GetESLCounterDbm(long id)
        {
            return ESLCounterDbmRepository.GetById(id);

        }

        public IEnumerable<ESLCounterDbm> GetAllESLCounterDbm()
        {
            return ESLCounterDbmRepository.GetAll();
        }

        public IEnumerable<ESLCounterDbm> GetESLCounterDbms(System.Linq.Expressions.Expression<Func<ESLCounterDbm, bool>> where)
        {
            return ESLCounterDbmRepository.GetMany(where);
        }

        public string CreateESLCounterDbm(ESLCounterDbm model)
        {
            ESLCounterDbmRepository.Add(model);
            SaveESLCounterDbm();
            return "";
        }

        /// <summary>
        /// Calls BulkCommit directly, which is the same call that SaveESLCounterDbm makes.
        /// </summary>
        public void CreateESLCounterDbmList(List<ESLCounterDbm> model)
        {
            ESLCounterDbmRepository.BulkInsert(model);
            unitOfWork.BulkCommit();
        }

        public void UpdateESLCounterDbm(ESLCounterDbm model)
        {
            ESLCounterDbmRepository.Update(model);
            SaveESLCounterDbm();
        }
        /// <summary>
        /// The list goes to BulkUpdate in one call and is then saved with a single commit.
        /// </summary>
        public void UpdateESLCounterDbmList(List<ESLCounterDbm> model)
        {
            ESLCounterDbmRepository.BulkUpdate(model);
            SaveESLCounterDbm();
        }

        public void DeleteESLCounterDbm(ESLCounterDbm model)
        {
            ESLCounterDbmRepository.Delete(model);
            SaveESLCounterDbm();
        }

        /// <summary>
        /// Uses BulkCommit rather than Commit, so single-record adds, updates and deletes here are
        /// also saved through the bulk path.
        /// </summary>
        public void SaveESLCounterDbm()
        {
            unitOfWork.BulkCommit();
        }
    }
}
