/*
 * Reads and writes JetsonCCTV records through the repository. After every single or list write it
 * commits through the unit of work, so each call is saved before it returns. Lookups take caller
 * predicates, and GetMany runs its query immediately and returns a list.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class JetsonCCTVService : IJetsonCCTVService
    {
        private readonly IJetsonCCTVRepository jetsonCCTVRepository;
        private readonly IUnitOfWork unitOfWork;

        public JetsonCCTVService(IJetsonCCTVRepository jetsonCCTVRepository, IUnitOfWork unitOfWork)
        {
            this.jetsonCCTVRepository = jetsonCCTVRepository;
            this.unitOfWork = unitOfWork;
        }
        public JetsonCCTV GetJetsonCCTV(Expression<Func<JetsonCCTV, bool>> where)
        {
            return jetsonCCTVRepository.Get(where);
        }

        public void CreateJetsonCCTV(JetsonCCTV model)
        {
            jetsonCCTVRepository.Add(model);
            SaveJetsonCCTV();
        }

        public void UpdateJetsonCCTV(JetsonCCTV model)
        {
            jetsonCCTVRepository.Update(model);
            SaveJetsonCCTV();
        }

        public void UpdateJetsonCCTVList(List<JetsonCCTV> model)
        {
            // The list create and list update both use the repository's bulk calls, yet still
            // finish with the ordinary Commit rather than a bulk commit.
            jetsonCCTVRepository.BulkUpdate(model);
            SaveJetsonCCTV();
        }
        public void CreateJetsonCCTVList(List<JetsonCCTV> model)
        {
            jetsonCCTVRepository.BulkInsert(model);
            SaveJetsonCCTV();
        }

        public IEnumerable<JetsonCCTV> GetMany(Expression<Func<JetsonCCTV, bool>> where)
        {
            // ToList runs the query here, so callers receive materialised results rather than a
            // deferred query.
            return jetsonCCTVRepository.GetMany(where).ToList();
        }

        /// <summary>
        /// This is public, so callers can also commit on their own, but every write in this class
        /// already calls it.
        /// </summary>
        public void SaveJetsonCCTV()
        {
            unitOfWork.Commit();
        }
    }
}
