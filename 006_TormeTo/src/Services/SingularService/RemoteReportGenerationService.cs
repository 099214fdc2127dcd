/*
 * Thin wrapper over a repository for RemoteReportGeneration records, with synchronous and
 * Task-returning variants of reads and writes. Each write calls the repository and then commits
 * through the unit of work's BulkCommit or BulkCommitAsync, so changes are persisted before the
 * method returns or its task completes. Saving here always goes through the bulk commit calls,
 * even for a single Add, Update or Delete.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TormeTo.Services.SingularService
{
    public class RemoteReportGenerationService : IRemoteReportGenerationService
    {
        private readonly IRemoteReportGenerationRepository remoteReportGenerationRepository;
        private readonly IUnitOfWork unitOfWork;
        private readonly IRemoteReportGenerationService remoteReportGenerationService;

        public RemoteReportGenerationService(IRemoteReportGenerationRepository remoteReportGenerationRepository, IUnitOfWork unitOfWork)
        {
            this.remoteReportGenerationRepository = remoteReportGenerationRepository;
            this.unitOfWork = unitOfWork;
        }

        public RemoteReportGeneration GetRemoteReportGeneration(System.Linq.Expressions.Expression<Func<RemoteReportGeneration, bool>> where)
        {
            return remoteReportGenerationRepository.Get(where);
        }
        /// <summary>
        /// The synchronous repository Get runs on a thread-pool task started by
        /// Task.Factory.StartNew; awaiting it frees the caller's thread, but the repository call
        /// itself still blocks the thread it runs on.
        /// </summary>
        public async Task<RemoteReportGeneration> GetRemoteReportGenerationAsync(System.Linq.Expressions.Expression<Func<RemoteReportGeneration, bool>> where)
        {
            var task = Task.Factory.StartNew(() => remoteReportGenerationRepository.Get(where));
            return await task;
        }
        /// <summary>
        /// ToList runs the query before returning, so the caller gets a materialised list;
        /// GetManyAsync below returns the GetMany result as it is, without a ToList.
        /// </summary>
        public IEnumerable<RemoteReportGeneration> GetMany(System.Linq.Expressions.Expression<Func<RemoteReportGeneration, bool>> where)
        {
            return remoteReportGenerationRepository.GetMany(where).ToList();
        }
        public async Task<IEnumerable<RemoteReportGeneration>> GetManyAsync(System.Linq.Expressions.Expression<Func<RemoteReportGeneration, bool>> where)
        {
            var task = Task.Factory.StartNew(() => remoteReportGenerationRepository.GetMany(where));
            return await task;
        }
        public void CreateRemoteReportGeneration(RemoteReportGeneration model)
        {
            remoteReportGenerationRepository.Add(model);
            SaveRemoteReportGeneration();
        }
        /// <summary>
        /// Add runs synchronously and only the commit is awaited.
        /// </summary>
        public async Task CreateRemoteReportGenerationAsync(RemoteReportGeneration model)
        {
            remoteReportGenerationRepository.Add(model);
            await SaveRemoteReportGenerationAsync();
        }
        /// <summary>
        /// Awaited by the async create and list-update methods; the synchronous methods use
        /// SaveRemoteReportGeneration instead.
        /// </summary>
        public async Task SaveRemoteReportGenerationAsync()
        {
            await unitOfWork.BulkCommitAsync();
        }
        public void UpdateRemoteReportGeneration(RemoteReportGeneration model)
        {
            remoteReportGenerationRepository.Update(model);
            SaveRemoteReportGeneration();
        }
        public void UpdateRemoteReportGenerationList(List<RemoteReportGeneration> model)
        {
            remoteReportGenerationRepository.BulkUpdate(model);
            SaveRemoteReportGeneration();
        }
        public async Task UpdateRemoteReportGenerationListAsync(List<RemoteReportGeneration> model)
        {
            remoteReportGenerationRepository.BulkUpdate(model);
            await SaveRemoteReportGenerationAsync();
        }
        public void DeleteRemoteReportGeneration(RemoteReportGeneration model)
        {
            remoteReportGenerationRepository.Delete(model);
            SaveRemoteReportGeneration();
        }
        /// <summary>
        /// Removes all listed records in a single bulk delete, followed by one commit.
        /// </summary>
        public void DeleteRemoteReportGenerationList(List<RemoteReportGeneration> model)
        {
            remoteReportGenerationRepository.BulkDelete(model);
            SaveRemoteReportGeneration();
        }
        public void SaveRemoteReportGeneration()
        {
            unitOfWork.BulkCommit();
        }
    }
}
