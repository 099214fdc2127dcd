/*
 * Wraps a repository of FFCCPUpdateZIPDetail records and a unit of work. Reads pass a predicate,
 * an id or an id list straight to the repository. Every write first stages a change on the
 * repository and then commits it through the unit of work's BulkCommit. Single and list writes
 * differ only in the repository call they use: Add, Update and Delete for one record, and
 * BulkInsert, BulkUpdate and BulkDelete for a list. Each write method commits before it returns,
 * so every call is saved on its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;

namespace TormeTo.Services.SingularService
{
    public class FFCCPUpdateZIPDetailService : IFFCCPUpdateZIPDetailService
    {
        private readonly IFFCCPUpdateZIPDetailRepository ffccpUpdateZIPDetailRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFCCPUpdateZIPDetailService(IFFCCPUpdateZIPDetailRepository ffccpUpdateZIPDetailRepository, IUnitOfWork unitOfWork)
        {
            this.ffccpUpdateZIPDetailRepository = ffccpUpdateZIPDetailRepository;
            this.unitOfWork = unitOfWork;
        }
        public FFCCPUpdateZIPDetail GetFFCCPUpdateZIPDetail(Expression<Func<FFCCPUpdateZIPDetail, bool>> where)
        {
            var FFCCPUpdateZIPDetail = ffccpUpdateZIPDetailRepository.Get(where);
            return FFCCPUpdateZIPDetail;
        }
        public FFCCPUpdateZIPDetail GetFFCCPUpdateZIPDetail(long id)
        {
            var FFCCPUpdateZIPDetail = ffccpUpdateZIPDetailRepository.GetById(id);
            return FFCCPUpdateZIPDetail;
        }
        public IEnumerable<FFCCPUpdateZIPDetail> GetAllFFCCPUpdateZIPDetails()
        {
            var FFCCPUpdateZIPDetails = ffccpUpdateZIPDetailRepository.GetAll();
            return FFCCPUpdateZIPDetails;
        }
        /// <summary>
        /// Selects every record whose ID is in ids and runs the query at once with ToList. An empty
        /// list gives an empty result, and an id given twice still matches its record only once.
        /// </summary>
        public List<FFCCPUpdateZIPDetail> GetFFCCPUpdateZIPDetails(List<long> ids)
        {
            var models = ffccpUpdateZIPDetailRepository.GetMany(b => ids.Contains(b.ID)).ToList();
            return models;
        }
        public IEnumerable<FFCCPUpdateZIPDetail> GetFFCCPUpdateZIPDetails(Expression<Func<FFCCPUpdateZIPDetail, bool>> where)
        {
            var FFCCPUpdateZIPDetails = ffccpUpdateZIPDetailRepository.GetMany(where);
            return FFCCPUpdateZIPDetails;
        }

        public void CreateFFCCPUpdateZIPDetail(FFCCPUpdateZIPDetail model)
        {
            ffccpUpdateZIPDetailRepository.Add(model);
            SaveFFCCPUpdateZIPDetail();
        }
        /// <summary>
        /// Calls unitOfWork.BulkCommit directly instead of going through SaveFFCCPUpdateZIPDetail;
        /// the effect is the same, since that method makes only this call.
        /// </summary>
        public void CreateFFCCPUpdateZIPDetailList(List<FFCCPUpdateZIPDetail> model)
        {
            ffccpUpdateZIPDetailRepository.BulkInsert(model);
            unitOfWork.BulkCommit();
        }
        /// <summary>
        /// Reads model.ID only after the commit, so any key filled in during the save is the one
        /// returned.
        /// </summary>
        public long CreateNewFFCCPUpdateZIPDetail(FFCCPUpdateZIPDetail model)
        {
            ffccpUpdateZIPDetailRepository.Add(model);
            SaveFFCCPUpdateZIPDetail();
            return model.ID;
        }
        public void UpdateFFCCPUpdateZIPDetail(FFCCPUpdateZIPDetail model)
        {
            ffccpUpdateZIPDetailRepository.Update(model);
            SaveFFCCPUpdateZIPDetail();
        }
        public void UpdateFFCCPUpdateZIPDetailList(List<FFCCPUpdateZIPDetail> model)
        {
            ffccpUpdateZIPDetailRepository.BulkUpdate(model);
            SaveFFCCPUpdateZIPDetail();
        }
        /// <summary>
        /// Takes the same steps as UpdateFFCCPUpdateZIPDetail but returns the model's ID, read
        /// after the commit.
        /// </summary>
        public long UpdateSite(FFCCPUpdateZIPDetail model)
        {
            ffccpUpdateZIPDetailRepository.Update(model);
            SaveFFCCPUpdateZIPDetail();
            return model.ID;
        }
        public void DeleteFFCCPUpdateZIPDetail(FFCCPUpdateZIPDetail model)
        {
            ffccpUpdateZIPDetailRepository.Delete(model);
            SaveFFCCPUpdateZIPDetail();
        }
        public void DeleteFFCCPUpdateZIPDetails(List<FFCCPUpdateZIPDetail> model)
        {
            ffccpUpdateZIPDetailRepository.BulkDelete(model);
            SaveFFCCPUpdateZIPDetail();
        }
        /// <summary>
        /// All write methods except CreateFFCCPUpdateZIPDetailList end in this call, so changing
        /// the commit used here changes it for all of them.
        /// </summary>
        public void SaveFFCCPUpdateZIPDetail()
        {
            unitOfWork.BulkCommit();
        }
        /// <summary>
        /// Applies only the caller's predicate, exactly as GetFFCCPUpdateZIPDetails(where) does;
        /// any company condition has to be written into where.
        /// </summary>
        public IEnumerable<FFCCPUpdateZIPDetail> GetAllFFCCPUpdateZIPDetailsByCompanyId(Expression<Func<FFCCPUpdateZIPDetail, bool>> where)
        {
            var models = ffccpUpdateZIPDetailRepository.GetMany(where);
            return models;
        }
    }
}
