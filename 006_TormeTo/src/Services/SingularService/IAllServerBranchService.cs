/*
 * Declares storage operations for AllServerBranch records in single and List form. It also
 * declares two asynchronous jobs: one builds a file of active branches, and one processes a branch
 * list from a client server.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace TormeTo.Services.SingularService
{
    public interface IAllServerBranchService
    {
        AllServerBranch GetAllServerBranch(Expression<Func<AllServerBranch, bool>> where);
        IEnumerable<AllServerBranch> GetAllServerBranches();
        /// <summary>
        /// GetAllServerBranchs (with a predicate) and GetAllServerBranches (no arguments) are
        /// spelled differently. They are two separate names, not overloads.
        /// </summary>
        IEnumerable<AllServerBranch> GetAllServerBranchs(Expression<Func<AllServerBranch, bool>> where);

        void CreateAllServerBranch(AllServerBranch model);
        void CreateAllServerBranchList(List<AllServerBranch> model);

        void UpdateAllServerBranch(AllServerBranch model);
        void UpdateAllServerBranchList(List<AllServerBranch> model);

        /// <summary>
        /// CreateNewAllServerBranch returns a long, unlike the void CreateAllServerBranch taking
        /// the same argument.
        /// </summary>
        long CreateNewAllServerBranch(AllServerBranch model);

        void DeleteAllServerBranch(AllServerBranch model);
        void DeleteAllServerBranchs(List<AllServerBranch> model);

        /// <summary>
        /// Both jobs are asynchronous and report through their own response types rather than by
        /// throwing or returning void.
        /// </summary>
        Task<GenerateAllActiveBranchListFileResponse> GenerateAllActiveBranchListFile();

        Task<UploadClientServerBranchListResponse> ProcessClientServerBranchList(List<AllServerBranch> ClientServerBranchList);
    }
}
