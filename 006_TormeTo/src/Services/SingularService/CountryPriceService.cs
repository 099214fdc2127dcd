/*
 * Reads, creates, updates and deletes country price rows through ICountryPriceRepository and
 * commits each change through IUnitOfWork. Lookups filter either by currency or by country ID, and
 * each write calls SaveCountryPrice right after the repository call, so one call is one commit.
 * UpdateManyCountryPrice turns failures into a returned message, while the other writes let
 * exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Models;
using TormeTo.Infrastructure;
using TormeTo.Repositories;
using System.Linq.Expressions;
namespace TormeTo.Services.SingularService
{
    public class CountryPriceService : ICountryPriceService
    {
        private readonly ICountryPriceRepository countryPriceRepository;
        private readonly IUnitOfWork unitOfWork;
        private readonly ICountryPriceService countryPriceService;

        public CountryPriceService(ICountryPriceRepository countryPriceRepository, IUnitOfWork unitOfWork)
        {
            this.countryPriceRepository = countryPriceRepository;
            this.unitOfWork = unitOfWork;
        }

        #region Get

        public CountryPrice GetCountryPrice(Expression<Func<CountryPrice, bool>> where)
        {
            return countryPriceRepository.Get(where);
        }
        /// <summary>
        /// Matches on CountryCurrency and materialises the result into a list.
        /// </summary>
        public List<CountryPrice> GetManyCountryPrice(string countryCurrency)
        {
            return countryPriceRepository.GetMany(r => r.CountryCurrency == countryCurrency).ToList();
        }

        /// <summary>
        /// Filters on CountryId exactly as GetCountryPriceData does, so both give the same rows for
        /// the same code.
        /// </summary>
        public List<CountryPrice> GetCountryPriceList(string countryCode)
        {
            return countryPriceRepository.GetMany(r => r.CountryId == countryCode).ToList();
        }

        #endregion

        #region Create

        public void CreateCountryPrice(CountryPrice model)
        {
            countryPriceRepository.Add(model);
            SaveCountryPrice();
        }
        #endregion

        public List<CountryPrice> GetCountryPriceData(string id)
        {
            return countryPriceRepository.GetMany(r => r.CountryId == id).ToList();
        }

        #region Update

        public void UpdateCountryPrice(CountryPrice model)
        {
            countryPriceRepository.Update(model);
            SaveCountryPrice();
        }
        /// <summary>
        /// Updates a single model and reports the result as text: "OK" after a successful commit,
        /// otherwise the exception message, so the caller must compare the string instead of
        /// catching.
        /// </summary>
        public string UpdateManyCountryPrice(CountryPrice model)
        {
            try
            {
                countryPriceRepository.Update(model);
                SaveCountryPrice();
                return "OK";
            }
            catch(Exception ex)
            {
                return ex.Message.ToString();
            }
            
        }
        #endregion

        #region Delete
        /// <summary>
        /// Looks the row up by ID and deletes it; the long overload below does the same for long
        /// IDs.
        /// </summary>
        public void DeleteCountryPrice(int id)
        {
            var CountryPrice = countryPriceRepository.GetById(id);
            countryPriceRepository.Delete(CountryPrice);
            SaveCountryPrice();
        }
        public void DeleteCountryPriceById(long id)
        {
            var CountryPrice = countryPriceRepository.GetById(id);
            countryPriceRepository.Delete(CountryPrice);
            SaveCountryPrice();
        }
        
        #endregion

        
        public IEnumerable<CountryPrice> GetAllCountryPrice()
        {
            return countryPriceRepository.GetAll();
        }

        #region SaveCountryPrice
        /// <summary>
        /// Uses Commit, unlike the bulk commit used by the health-check service.
        /// </summary>
        public void SaveCountryPrice()
        {
            unitOfWork.Commit();
        }
        #endregion
    }
}
