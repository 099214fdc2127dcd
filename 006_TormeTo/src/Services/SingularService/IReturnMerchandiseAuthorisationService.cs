/*
 * ReturnMerchandiseAuthorisation records get lookup, create, update and delete. Single and many
 * lookups take expression predicates, and a list fetch takes a long id. Removal is offered either
 * by an int id or by a long reseller id.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;
using TormeTo.ViewModel;
using TormeTo.Models;


using System.Net.Http;
using System.Net.Http.Headers;

namespace TormeTo.Services.SingularService
{
    public interface IReturnMerchandiseAuthorisationService
    {
        ReturnMerchandiseAuthorisation GetReturnMerchandiseAuthorisation(Expression<Func<ReturnMerchandiseAuthorisation, bool>> where);
        IEnumerable<ReturnMerchandiseAuthorisation> GetReturnMerchandiseAuthorisations(Expression<Func<ReturnMerchandiseAuthorisation, bool>> where);
        void CreateReturnMerchandiseAuthorisation(ReturnMerchandiseAuthorisation model);
        void UpdateReturnMerchandiseAuthorisation(ReturnMerchandiseAuthorisation model);
        List<ReturnMerchandiseAuthorisation> GetReturnMerchandiseAuthorisationData(long id);
        void DeleteReturnMerchandiseAuthorisation(int id);
        void DeleteReturnMerchandiseAuthorisationByResellerID(long id);
        /// <summary>
        /// Takes no filter, unlike GetReturnMerchandiseAuthorisations, which narrows by predicate.
        /// </summary>
        IEnumerable<ReturnMerchandiseAuthorisation> GetAllReturnMerchandiseAuthorisations();
    }
}
