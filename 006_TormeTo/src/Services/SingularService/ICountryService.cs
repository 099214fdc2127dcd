/*
 * Declares the country service: predicate lookup, create, update, lookup by id, full listing and
 * two deletes, one by int id and one by long id.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface ICountryService
    {
        Country GetCountry(Expression<Func<Country, bool>> where);

        void CreateCountry(Country model);

        void UpdateCountry(Country model);

        List<Country> GetCountryData(long id);

        void DeleteCountry(int id);

        void DeleteCountryById(long id);

        IEnumerable<Country> GetAllCountrys();
    }
}
