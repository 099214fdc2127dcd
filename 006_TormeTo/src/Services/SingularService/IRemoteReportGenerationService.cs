/*
 * RemoteReportGeneration records are stored through synchronous and Task-returning forms of
 * create, single and many lookups, and list update, with lookups taking expression predicates.
 * Deletes exist only in synchronous form, and saving exists only as
 * SaveRemoteReportGenerationAsync.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;


namespace TormeTo.Services.SingularService
{
    public interface IRemoteReportGenerationService
    {
        void CreateRemoteReportGeneration(TormeTo.Models.RemoteReportGeneration model);
        Task CreateRemoteReportGenerationAsync(TormeTo.Models.RemoteReportGeneration model);
        TormeTo.Models.RemoteReportGeneration GetRemoteReportGeneration(Expression<Func<TormeTo.Models.RemoteReportGeneration, bool>> where);
        IEnumerable<TormeTo.Models.RemoteReportGeneration> GetMany(Expression<Func<TormeTo.Models.RemoteReportGeneration, bool>> where);
        Task<TormeTo.Models.RemoteReportGeneration> GetRemoteReportGenerationAsync(Expression<Func<TormeTo.Models.RemoteReportGeneration, bool>> where);
        Task<IEnumerable<TormeTo.Models.RemoteReportGeneration>> GetManyAsync(Expression<Func<TormeTo.Models.RemoteReportGeneration, bool>> where);
        void UpdateRemoteReportGeneration(TormeTo.Models.RemoteReportGeneration model);
        /// <summary>
        /// The list update has both a void and a Task-returning form, while the single-record
        /// update has only the void form.
        /// </summary>
        void UpdateRemoteReportGenerationList(List<TormeTo.Models.RemoteReportGeneration> model);
        Task UpdateRemoteReportGenerationListAsync(List<TormeTo.Models.RemoteReportGeneration> model);
        void DeleteRemoteReportGeneration(TormeTo.Models.RemoteReportGeneration model);
        void DeleteRemoteReportGenerationList(List<TormeTo.Models.RemoteReportGeneration> model);
        /// <summary>
        /// Returns a Task, so callers await it before treating the save as done.
        /// </summary>
        Task SaveRemoteReportGenerationAsync();

    }
}
