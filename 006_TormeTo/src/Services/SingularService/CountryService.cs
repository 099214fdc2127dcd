/*
 * Wraps the country repository with create, read, update and delete operations. Each write method
 * changes the repository first and then calls SaveCountry, which commits through the unit of work.
 * Read methods return repository results directly and commit nothing.
 */
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using System.Collections.Generic;
using System.Linq.Expressions;
using System;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public class CountryService : ICountryService
    {
        private readonly ICountryRepository countryRepository;
        private readonly IUnitOfWork unitOfWork;


        private readonly ICountryService countryService;

        public CountryService(ICountryRepository countryRepository, IUnitOfWork unitOfWork)

        {
            this.countryRepository = countryRepository;
            this.unitOfWork = unitOfWork;
        }


        public Country GetCountry(Expression<Func<Country, bool>> where)
        {
            return countryRepository.Get(where);
        }


        public void CreateCountry(Country model)
        {
            countryRepository.Add(model);
            SaveCountry();
        }

        public List<Country> GetCountryData(long id)
        {
            // Filters on ID and returns the matches as a list, which is empty when no country has
            // that ID.
            return countryRepository.GetMany(r => r.ID == id).ToList();
        }
        public void UpdateCountry(Country model)
        {
            countryRepository.Update(model);
            SaveCountry();
        }
        public void DeleteCountry(int id)
        {
            // Looks the entity up by its key and passes it to Delete before committing.
            var Country = countryRepository.GetById(id);
            countryRepository.Delete(Country);
            SaveCountry();
        }


        public void DeleteCountryById(long id)
        {
            var Country = countryRepository.GetById(id);
            countryRepository.Delete(Country);
            SaveCountry();
        }
       
        public IEnumerable<Country> GetAllCountrys()
        {
            return countryRepository.GetAll();
        }

        /// <summary>
        /// Public, so callers can also commit pending repository changes on their own.
        /// </summary>
        public void SaveCountry()
        {
            unitOfWork.Commit();
        }

    }
}
