/*
 * Declares storage operations for AllServerCompany records in single and List form. It also
 * declares asynchronous jobs for building a file of active companies and for processing a company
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
    public interface IAllServerCompanyService
    {
        AllServerCompany GetAllServerCompany(Expression<Func<AllServerCompany, bool>> where);
        IEnumerable<AllServerCompany> GetAllServerCompanies();
        /// <summary>
        /// The filtered query here is named GetMany, while the single lookup keeps the entity name.
        /// </summary>
        IEnumerable<AllServerCompany> GetMany(Expression<Func<AllServerCompany, bool>> @where);

        void CreateAllServerCompany(AllServerCompany model);
        void CreateAllServerCompanyList(List<AllServerCompany> model);

        void UpdateAllServerCompany(AllServerCompany model);
        void UpdateAllServerCompanyList(List<AllServerCompany> model);

        /// <summary>
        /// CreateNewAllServerCompany returns a long where CreateAllServerCompany returns nothing,
        /// though both take one AllServerCompany.
        /// </summary>
        long CreateNewAllServerCompany(AllServerCompany model);

        void DeleteAllServerCompany(AllServerCompany model);
        void DeleteAllServerCompanies(List<AllServerCompany> model);

        Task<GenerateAllActiveCompanyListFileResponse> GenerateAllActiveCompanyListFile();

        /// <summary>
        /// The upload takes a List of companies and must be awaited to read its
        /// UploadClientServerCompanyListResponse.
        /// </summary>
        Task<UploadClientServerCompanyListResponse> ProcessClientServerCompanyList(List<AllServerCompany> ClientServerCompanyList);
    }
}
