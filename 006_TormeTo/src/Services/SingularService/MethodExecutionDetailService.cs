/*
 * Wraps the execution-detail repository so callers can read, add, change and remove records. Each
 * write saves at once through the shared unit of work. Reads go straight to the repository and
 * never touch the unit of work. Every save, single or list, goes through BulkCommit rather than a
 * plain commit, so callers need no separate save step after a write.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using TormeTo.Infrastructure;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class MethodExecutionDetailService : IMethodExecutionDetailService
    {
        public static string CentralServerActionController = "http://localhost:11111/Api/Action/";
        /// <summary>
        /// Both dependencies come from the constructor and are never reassigned. Writes reach the
        /// store only when the unit of work commits.
        /// </summary>
        private readonly IMethodExecutionDetailRepository MethodExecutionDetailRepository;
        private readonly IUnitOfWork unitOfWork;
        public MethodExecutionDetailService(IMethodExecutionDetailRepository MethodExecutionDetailRepository, IUnitOfWork unitOfWork)
        {
            this.MethodExecutionDetailRepository = MethodExecutionDetailRepository;
            this.unitOfWork = unitOfWork;
        }
        public MethodExecutionDetail GetMethodExecutionDetail(Expression<Func<MethodExecutionDetail, bool>> where)
        {
            return MethodExecutionDetailRepository.Get(where);
        }

        public MethodExecutionDetail GetMethodExecutionDetail(long id)
        {
            return MethodExecutionDetailRepository.GetById(id);
        }
        public IEnumerable<MethodExecutionDetail> GetAllMethodExecutionDetails()
        {
            return MethodExecutionDetailRepository.GetAll();
        }
        public IEnumerable<MethodExecutionDetail> GetMethodExecutionDetails(Expression<Func<MethodExecutionDetail, bool>> where)
        {
            return MethodExecutionDetailRepository.GetMany(where);
        }
        /// <summary>
        /// Adds one record and commits. The return value is always an empty string, so it carries
        /// no id or status for the caller.
        /// </summary>
        public string CreateMethodExecutionDetail(MethodExecutionDetail model)
        {
            MethodExecutionDetailRepository.Add(model);
            SaveMethodExecutionDetail();
            return "";
        }

        /// <summary>
        /// Inserts the whole list in one bulk call, then commits once. It calls BulkCommit directly
        /// rather than through SaveMethodExecutionDetail, which has the same effect.
        /// </summary>
        public void CreateMethodExecutionDetailList(List<MethodExecutionDetail> model)
        {
            MethodExecutionDetailRepository.BulkInsert(model);
            unitOfWork.BulkCommit();
        }

        public void UpdateMethodExecutionDetail(MethodExecutionDetail model)
        {
            MethodExecutionDetailRepository.Update(model);
            SaveMethodExecutionDetail();
        }

        /// <summary>
        /// The list is updated in one bulk call and saved with one commit, however many items it
        /// holds.
        /// </summary>
        public void UpdateMethodExecutionDetailList(List<MethodExecutionDetail> model)
        {
            MethodExecutionDetailRepository.BulkUpdate(model);
            SaveMethodExecutionDetail();
        }

        public void DeleteMethodExecutionDetail(MethodExecutionDetail model)
        {
            MethodExecutionDetailRepository.Delete(model);
            SaveMethodExecutionDetail();
        }

        /// <summary>
        /// Public, so a caller can also flush changes staged elsewhere on the same injected unit of
        /// work.
        /// </summary>
        public void SaveMethodExecutionDetail()
        {
            unitOfWork.BulkCommit();
        }
    }
}
