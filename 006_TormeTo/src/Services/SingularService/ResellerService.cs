/*
 * Serves reseller records. Queries select resellers by country code or by any LINQ condition and
 * return materialized lists. Each create, update and delete sends its change to the repository and
 * then commits the injected unit of work via SaveReseller. There are two delete methods, one
 * taking an int ID and one taking a long ID, and both load the entity before deleting it.
 */
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace TormeTo.Services.SingularService
{

    /// <summary>
    /// Reseller 服務
    /// </summary>
    public class ResellerService : IResellerService
    {
        private readonly IResellerRepository resellerRepository;
        private readonly IUnitOfWork unitOfWork;

        private readonly IResellerService resellerService;

        public ResellerService(IResellerRepository resellerRepository, IUnitOfWork unitOfWork)
        {
            this.resellerRepository = resellerRepository;
            this.unitOfWork = unitOfWork;
        }

        public Reseller GetReseller(System.Linq.Expressions.Expression<Func<Reseller, bool>> where)
        {
            return resellerRepository.Get(where);
        }

        public List<Reseller> GetResellerList(string countryCode)
        {
            // CountryId is matched exactly against countryCode, and GetResellerData runs the same
            // filter.
            var resellers = resellerRepository.GetMany(r => r.CountryId == countryCode).ToList();
            return resellers;
        }

        public List<Reseller> GetResellerListWhere(System.Linq.Expressions.Expression<Func<Reseller, bool>> where)
        {
            var resellers = resellerRepository.GetMany(where).ToList();
            return resellers;
        }


        public List<Reseller> GetAllCountryList()
        {
            // Rows whose CountryId is the literal testCountry or an empty string are excluded, and
            // the remaining rows are returned as a list.
            var resellers = resellerRepository.GetMany(r => r.CountryId != "testCountry" && r.CountryId != "").ToList();
            return resellers;
        }

        public void CreateReseller(Reseller model)
        {
            resellerRepository.Add(model);
            SaveReseller();
        }

        public List<Reseller> GetResellerData(string id)
        {
            // id is compared with CountryId, so the result holds every reseller with that country
            // code, not a single row.
            List<Reseller> q = resellerRepository.GetMany(r => r.CountryId == id).ToList();
            return q;
        }

        public void UpdateReseller(Reseller model)
        {
            resellerRepository.Update(model);
            SaveReseller();
        }

        public void DeleteReseller(int id)
        {
            var reseller = resellerRepository.GetById(id);
            resellerRepository.Delete(reseller);
            SaveReseller();
        }

        public void DeleteResellerById(long id)
        {
            // This follows the same load, delete and commit sequence as DeleteReseller, for
            // callers that hold a long ID.
            var reseller = resellerRepository.GetById(id);
            resellerRepository.Delete(reseller);
            SaveReseller();
        }
        public IEnumerable<Reseller> GetAllResellers()
        {
            // The sequence is returned as the repository provides it, without a ToList copy.
            var Resellers = resellerRepository.GetAll();
            return Resellers;
        }


        public void SaveReseller()
        {
            unitOfWork.Commit();
        }
    }
}
