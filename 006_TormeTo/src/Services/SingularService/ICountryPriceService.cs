/*
 * Declares the country price service: lookups by predicate, currency or country code, create,
 * update, two update styles, deletes and full listing.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface ICountryPriceService
    {
        CountryPrice GetCountryPrice(Expression<Func<CountryPrice, bool>> where);

        List<CountryPrice> GetManyCountryPrice(string countryCurrency);

        void CreateCountryPrice(CountryPrice model);

        void UpdateCountryPrice(CountryPrice model);

        /// <summary>
        /// Returns a string, unlike UpdateCountryPrice, so the caller gets a textual result back.
        /// </summary>
        string UpdateManyCountryPrice(CountryPrice model);

        List<CountryPrice> GetCountryPriceData(string CountryCode);

        void DeleteCountryPrice(int id);

        /// <summary>
        /// Takes a long id, while DeleteCountryPrice takes an int.
        /// </summary>
        void DeleteCountryPriceById(long id);

        IEnumerable<CountryPrice> GetAllCountryPrice();

        List<CountryPrice> GetCountryPriceList(string countryCode);
    }
}
