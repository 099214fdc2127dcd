/*
 * Declares storage operations for AllServerUser records in single and List form. It adds
 * asynchronous jobs that build a file of active users and process a user list from a client
 * server.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace TormeTo.Services.SingularService
{
    public interface IAllServerUserService
    {
        AllServerUser GetAllServerUser(Expression<Func<AllServerUser, bool>> where);
        /// <summary>
        /// GetAllServerUsers is overloaded: with no arguments, or with a predicate that narrows the
        /// result.
        /// </summary>
        IEnumerable<AllServerUser> GetAllServerUsers();
        IEnumerable<AllServerUser> GetAllServerUsers(Expression<Func<AllServerUser, bool>> where);

        void CreateAllServerUser(AllServerUser model);
        void CreateAllServerUserList(List<AllServerUser> model);

        void UpdateAllServerUser(AllServerUser model);
        void UpdateAllServerUserList(List<AllServerUser> model);

        /// <summary>
        /// CreateNewAllServerUser returns a long, unlike the void CreateAllServerUser with the same
        /// parameter.
        /// </summary>
        long CreateNewAllServerUser(AllServerUser model);

        void DeleteAllServerUser(AllServerUser model);
        void DeleteAllServerUsers(List<AllServerUser> model);

        Task<GenerateAllActiveUserListFileResponse> GenerateAllActiveUserListFile();

        /// <summary>
        /// Must be awaited to read the UploadClientServerUserListResponse.
        /// </summary>
        Task<UploadClientServerUserListResponse> ProcessClientServerUserList(List<AllServerUser> ClientServerUserList);
    }
}
