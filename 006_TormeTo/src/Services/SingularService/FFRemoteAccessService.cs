/*
 * Stores and looks up remote access records, committing the unit of work after each create, update
 * or delete. Lookups either pass a caller's filter to the repository or, for a company code, take
 * all records ordered by dateExpired with the latest first and keep those whose companyCode
 * matches. The two delete methods differ only in whether they take an ID to load first or an
 * entity already in hand.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public class FFRemoteAccessService : IFFRemoteAccessService
    {
        private readonly IFFRemoteAccessRepository ffRemoteAccessRepository;
        private readonly IUnitOfWork unitOfWork;


        public FFRemoteAccessService(IFFRemoteAccessRepository ffRemoteAccessRepository, IUnitOfWork unitOfWork)
        {
            this.ffRemoteAccessRepository = ffRemoteAccessRepository;
            this.unitOfWork = unitOfWork;
        }

        public FFRemoteAccess GetRemoteAccess(Expression<Func<FFRemoteAccess, bool>> where)
        {
            return ffRemoteAccessRepository.Get(where);
        }

        public void CreateRemoteAccess(FFRemoteAccess model)
        {
            this.ffRemoteAccessRepository.Add(model);
            SaveFFRemoteAccess();
        }

        public void UpdateRemoteAccess(FFRemoteAccess model)
        {
            ffRemoteAccessRepository.Update(model);
            SaveFFRemoteAccess();
        }

        /// <summary>
        /// Loads the record by ID, deletes that entity and commits.
        /// </summary>
        public void DeleteRemoteAccess(int id)
        {
            var remoteaccess = ffRemoteAccessRepository.GetById(id);
            ffRemoteAccessRepository.Delete(remoteaccess);
            SaveFFRemoteAccess();
        }

        public void DeleteRemotAccessByModel(FFRemoteAccess model)
        {
            ffRemoteAccessRepository.Delete(model);
            SaveFFRemoteAccess();
        }

        public IEnumerable<FFRemoteAccess> GetAllRemoteAccesss()
        {
            return ffRemoteAccessRepository.GetAll().OrderByDescending(o => o.dateExpired);
        }

        public IEnumerable<FFRemoteAccess> GetRemoteAccesss(Expression<Func<FFRemoteAccess, bool>> where)
        {
            return ffRemoteAccessRepository.GetMany(where);
        }

        public void SaveFFRemoteAccess()
        {
            unitOfWork.Commit();
        }

        /// <summary>
        /// Ordering comes before filtering and keeps the latest-first order, so FirstOrDefault
        /// returns the matching record with the latest dateExpired, or null when no record has that
        /// company code.
        /// </summary>
        public FFRemoteAccess GetRemoteAccessbyCompanyCode(string companycode)
        {
            var remoteAccess = ffRemoteAccessRepository.GetAll().OrderByDescending(o => o.dateExpired).Where(w => w.companyCode == companycode).FirstOrDefault();

            if (remoteAccess == null)
            {
                return null;
            }
            else
            {
                return remoteAccess;
            }
        }

        /// <summary>
        /// Returns the matching records latest expiry first, as a sequence the caller enumerates; a
        /// company code with no records gives an empty sequence.
        /// </summary>
        public IEnumerable<FFRemoteAccess> GetAllRemoteAccessbyCompanyCode(string companycode)
        {
            var remoteAccess = ffRemoteAccessRepository.GetAll().OrderByDescending(o => o.dateExpired).Where(w => w.companyCode == companycode); 

            if (remoteAccess == null)
            {
                return null;
            }
            else
            {
                return remoteAccess;
            }
        }
    }
}
