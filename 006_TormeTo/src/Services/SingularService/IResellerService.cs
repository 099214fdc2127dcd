/*
 * Declares lookup, create, update and delete of Reseller records. Country-code lookups and a
 * predicate list lookup return List<Reseller>.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Web;
using System.Linq.Expressions;
using TormeTo.ViewModel;
using TormeTo.Models;

using System.Net.Http;
using System.Net.Http.Headers;

namespace TormeTo.Services.SingularService
{
    public interface IResellerService
    {
        Reseller GetReseller(Expression<Func<Reseller, bool>> where);
        void CreateReseller(Reseller model);
        void UpdateReseller(Reseller model);
        List<Reseller> GetResellerData(string CountryCode);
        /// <summary>
        /// Takes an int id, while DeleteResellerById takes a long.
        /// </summary>
        void DeleteReseller(int id);
        void DeleteResellerById(long id);
        IEnumerable<Reseller> GetAllResellers();
        List<Reseller> GetResellerList(string countryCode);
        List<Reseller> GetResellerListWhere(Expression<Func<Reseller, bool>> where);
        /// <summary>
        /// Takes no argument and returns a List&lt;Reseller&gt;, not a list of country values.
        /// </summary>
        List<Reseller> GetAllCountryList();
    }
}
