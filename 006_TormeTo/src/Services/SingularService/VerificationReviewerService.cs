/*
 * Reads and writes verification reviewers through the repository. Every write ends in
 * unitOfWork.BulkCommit, called directly after a bulk insert and through SaveVerificationReviewer
 * for single entities and bulk updates. Lookups go by filter, by one ID or by a list of IDs. The
 * create and update variants that return a long give back model.ID once the commit has run.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public class VerificationReviewerService: IVerificationReviewerService
    {
        private readonly IVerificationReviewerRepository verificationReviewerRepository;
        private readonly IUnitOfWork unitOfWork;


        public VerificationReviewerService(IVerificationReviewerRepository verificationReviewerRepository, IUnitOfWork unitOfWork)
        {
            this.verificationReviewerRepository = verificationReviewerRepository;
            this.unitOfWork = unitOfWork;
        }


        public VerificationReviewer GetVerificationReviewer(Expression<Func<VerificationReviewer, bool>> where)
        {
            return verificationReviewerRepository.Get(where);
        }
        public VerificationReviewer GetVerificationReviewer(long id)
        {
            return verificationReviewerRepository.GetById(id);
        }
        public IEnumerable<VerificationReviewer> GetAllVerificationReviewers()
        {
            return verificationReviewerRepository.GetAll();
        }
        /// <summary>
        /// Returns the reviewers whose ID is in ids as a list; an empty ids list gives an empty
        /// list.
        /// </summary>
        public List<VerificationReviewer> GetVerificationReviewers(List<long> ids)
        {
            return verificationReviewerRepository.GetMany(b => ids.Contains(b.ID)).ToList();
        }
        public IEnumerable<VerificationReviewer> GetVerificationReviewers(Expression<Func<VerificationReviewer, bool>> where)
        {
            return verificationReviewerRepository.GetMany(where);
        }
        public void CreateVerificationReviewer(VerificationReviewer model)
        {
            verificationReviewerRepository.Add(model);
            SaveVerificationReviewer();
        }
        /// <summary>
        /// Inserts the whole list in one bulk operation and commits with BulkCommit, the same
        /// commit that SaveVerificationReviewer uses.
        /// </summary>
        public void CreateVerificationReviewerList(List<VerificationReviewer> model)
        {
            verificationReviewerRepository.BulkInsert(model);
            unitOfWork.BulkCommit();
        }
        /// <summary>
        /// model.ID is read only after the commit, so the value returned is the ID the entity holds
        /// once saved.
        /// </summary>
        public long CreateNewVerificationReviewer(VerificationReviewer model)
        {
            verificationReviewerRepository.Add(model);
            SaveVerificationReviewer();
            return model.ID;
        }
        public void UpdateVerificationReviewer(VerificationReviewer model)
        {
            verificationReviewerRepository.Update(model);
            SaveVerificationReviewer();
        }
        public void UpdateVerificationReviewerList(List<VerificationReviewer> model)
        {
            verificationReviewerRepository.BulkUpdate(model);
            SaveVerificationReviewer();
        }
        public long UpdateSite(VerificationReviewer model)
        {
            verificationReviewerRepository.Update(model);
            SaveVerificationReviewer();
            return model.ID;
        }
        public void DeleteVerificationReviewer(VerificationReviewer model)
        {
            verificationReviewerRepository.Delete(model);
            SaveVerificationReviewer();
        }
        /// <summary>
        /// Commits with BulkCommit rather than Commit, so the single-entity writes in this service
        /// take the same commit path as the list writes.
        /// </summary>
        public void SaveVerificationReviewer()
        {
            unitOfWork.BulkCommit();
        }
        public IEnumerable<VerificationReviewer> GetAllVerificationReviewersByCompanyId(Expression<Func<VerificationReviewer, bool>> where)
        {
            return verificationReviewerRepository.GetMany(where);
        }
    }
}
